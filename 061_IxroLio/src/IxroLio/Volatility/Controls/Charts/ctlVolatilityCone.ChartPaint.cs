/*
 * Shows chart values under the cursor and keeps the secondary Y axis scaled. After each paint, the
 * cursor index becomes an X axis value. FindNearestPoint then picks the closest point in each of
 * three series, and their Y values are written into labels. The timer tick turns its own timer off
 * and checks stopEvent. When the event is signaled, it resets the event and posts a message to
 * HWND. The timer is turned back on unless the control is disposed. UpdateAxisMaximum combines the
 * stored per-series values of enabled, non-empty series and uses the result as the AxisY2 maximum.
 */
using beeUI;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlVolatilityCone : AbstractPartControl
    {
        /// <summary>
        /// Runs after every chart paint. The labels are updated only when chartHost.Index is not
        /// negative and all six series references are set; otherwise they keep their previous text.
        /// </summary>
        private void OnChartPostPaint(object sender, ChartPaintEventArgs e)
        {
            double cursorValue = default;
            DataPointCustomProperties primaryPoint = default,
                medianPoint = default,
                lowerPoint = default;
            double spread = default;
            if (chartHost.Index >= 0)
            {
                if (chartHost.PrimarySeries != null)
                {
                    if (medianSeries != null)
                    {
                        if (upperSeries != null)
                        {
                            if (chartHost.SecondarySeries != null)
                            {
                                if (lowerSeries != null)
                                {
                                    if (chartHost.TertiarySeries != null)
                                    {
                                        // Converts the host's Index into a value on the first
                                        // chart area's X axis. That value goes into the title
                                        // label and is also the key for all three nearest-point
                                        // lookups below.
                                        cursorValue = Comparison.CtlHistoricalImpliedComparison.ConvertPixelToAxisValue<Axis>(VolatilityCharts.UiPropertyHelpers.GetChartAxisX<ChartArea>(chartHost.Chart.ChartAreas[0], 356, 299), chartHost.Index, 'ū', 'ũ');
                                        SetControlText<string, Control>(titleLabel, Resources.ctlImpliedVolatilityStandard.FormatValue<string>(ref cursorValue, Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673232), '\u0098', 249), 731, 758);
                                        // The three lookups are independent. A series with no
                                        // usable points returns null and only skips its own
                                        // labels, while the other labels still update.
                                        primaryPoint = FindNearestPoint(chartHost.PrimarySeries, cursorValue);
                                        medianPoint = FindNearestPoint(medianSeries, cursorValue);
                                        lowerPoint = FindNearestPoint(lowerSeries, cursorValue);
                                        if (primaryPoint != null)
                                        {
                                            // Shows the primary point's first Y value, formatted
                                            // with a culture from the snapshot cache, followed by
                                            // a resource suffix.
                                            SetControlText<string, Control>(chartHost.StatusLabel, VolatilityViewSettings.ConcatStrings<string, string>(Resources.CtlHistoricalImpliedComparison.GetDataPointYValues(primaryPoint as DataPoint, 818, 866)[0].ToString(StringTable.LookupString(7L, 0, 1668618974, null), VolatilityCharts.SnapshotCache.GetCulture('ˉ', 729)), Properties.Resources.LookupString(2, null, 684263593, typeof(ctlImpliedCompare.ChartUpdateContext)), 307, 'Ś'), 625, 604);
                                        }
                                        if (medianPoint != null)
                                        {
                                            // Takes half the difference between the median point's
                                            // first and second Y values and passes it through
                                            // ComputeAdjustedValue. For example, Y values 30 and
                                            // 20 give 5 before that adjustment.
                                            spread = Resources.ctlImpliedVolatilityStandard.ComputeAdjustedValue((Resources.CtlHistoricalImpliedComparison.GetDataPointYValues(medianPoint as DataPoint, 284, 332)[0] - Resources.CtlHistoricalImpliedComparison.GetDataPointYValues(medianPoint as DataPoint, 704, 656)[1]) / 2d, 'Ō', 382);
                                            SetControlText<string, Control>(chartHost.TitleLabel, VolatilityViewSettings.ConcatStrings<string, string>(spread.ToString(StringTable.LookupString(0L, 5, 1668618971, null), VolatilityCharts.SnapshotCache.GetCulture('ô', 228)), Properties.Resources.LookupString(2, null, 684263593, typeof(VolatilityCharts.ResourceMarker)), 967, 'ή'), 64, 109);
                                            // Doubling gives the full width between the two Y
                                            // values. The lower label therefore shows twice the
                                            // adjusted value that the host's title label shows.
                                            spread *= 2d;
                                            lowerLabel.Text = VolatilityViewSettings.ConcatStrings<string, string>(spread.ToString(StringTable.LookupString(13L, 3, 1668618973, null), VolatilityCharts.SnapshotCache.GetCulture('ŝ', 333)), Properties.Resources.LookupString(0, null, 684263595, typeof(Resources.ctlStockVolatility2)), 82, ';');
                                        }
                                        if (lowerPoint != null)
                                        {
                                            // Unlike the labels above, these two format with the
                                            // invariant culture and set Text directly instead of
                                            // going through SetControlText.
                                            lowerValueLabel.Text = ((lowerPoint as DataPoint).YValues[0].ToString(StringTable.LookupString(0L, 1, 1668618975, null), CultureInfo.InvariantCulture) + Properties.Resources.LookupString(0, null, 684263595, typeof(Comparison.CtlHistoricalImpliedComparison.AxisStyler)));
                                            _statusLabel.Text = (((DataPoint)lowerPoint).YValues[1].ToString(StringTable.LookupString(6L, 7, 1668618969, null), CultureInfo.InvariantCulture) + Properties.Resources.LookupString(4, null, 684263599, typeof(Comparison.CtlHistoricalImpliedComparison)));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Polls stopEvent on each tick and forwards a signal as a posted window message, so the
        /// work happens on the message loop rather than inside the tick.
        /// </summary>
        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            if (refreshTimer == null)
            {
                return;
            }

            // The timer is turned off before the wait so ticks cannot stack up while this one
            // runs. The finally block turns it back on.
            VolatilityCharts.UiPropertyHelpers.SetTimerEnabled<System.Windows.Forms.Timer>(refreshTimer, false, 153, 217);
            try
            {
                if (stopEvent != null)
                {
                    // The reset and the posted message happen only when the wait helper returns
                    // true; otherwise the tick just ends.
                    if (Resources.CtlHistoricalImpliedComparison.WaitForHandle<WaitHandle>(stopEvent, 1, 'Ȧ', 'ɛ'))
                    {
                        // Returning here skips the reset and the post. The finally block still
                        // runs, but its disposed check leaves the timer off.
                        if (VolatilityCharts.ImpliedVolatilityChart2.IsControlDisposed<Control>(this, 'Ð', 219))
                        {
                            return;
                        }
                        // Resetting before posting means one signal leads to one message. The
                        // event must be set again before another message is posted.
                        VolatilityCharts.ImpliedVolatilityChart.ResetHandle<EventWaitHandle>(stopEvent, 'ˑ', 'ʝ');
                        UIExtensions.PostMessage(HWND, 1025u, System.IntPtr.Zero, System.IntPtr.Zero);
                    }
                }
            }
            finally
            {
                // refreshTimer was checked for null on entry, so only disposal can stop the
                // re-enable.
                if (!base.IsDisposed)
                {
                    refreshTimer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Scans the whole series and returns the point with the smallest ComputeAdjustedValue of
        /// its X value minus xValue. Null points and empty points are skipped. It returns null for
        /// a null series, a null points collection, or a series with no usable point. Because the
        /// comparison is strict, ties keep the earliest point.
        /// </summary>
        private static DataPoint FindNearestPoint(Series series, double xValue)
        {
            DataPointCustomProperties point = default;
            double distance = default;
            DataPointCustomProperties nearest;
            double bestDistance;
            object enumerator;
            if (series == null)
            {
                return null;
            }

            if (CtlRealTimeImpliedVolatility.GetSeriesPoints<Series>(series, 118, 60) == null)
            {
                return null;
            }

            nearest = null;
            // Starting at positive infinity lets the first point with a finite distance become the
            // nearest.
            bestDistance = double.PositiveInfinity;
            enumerator = CtlRealTimeImpliedVolatility.GetSeriesPoints<Series>(series, 897, 971).GetEnumerator();
            try
            {
                while (((IEnumerator<DataPoint>)enumerator).MoveNext())
                {
                    point = ((IEnumerator<DataPoint>)enumerator).Current;
                    if (point == null)
                    {
                        continue;
                    }

                    if (CtlRealTimeImpliedVolatility.IsDataPointEmpty<DataPoint>(point as DataPoint, 149, 252))
                    {
                        continue;
                    }

                    distance = Resources.ctlImpliedVolatilityStandard.ComputeAdjustedValue(VolatilityCharts.ImpliedVolatilityChart2.GetXValue<DataPoint>((DataPoint)point, 'ʎ', 750) - xValue, 'Ũ', 346);
                    if (distance < bestDistance)
                    {
                        bestDistance = distance;
                        nearest = point as DataPoint;
                    }
                }
            }
            finally
            {
                // The enumerator is disposed even if a helper call throws during the scan.
                if ((IEnumerator<DataPoint>)enumerator != null)
                {
                    (enumerator as System.Collections.Generic.IEnumerator<DataPoint>).Dispose();
                }
            }

            return nearest as DataPoint;
        }

        /// <summary>
        /// Recomputes the AxisY2 maximum from chartHost.SeriesValues over the chart's current
        /// series. Series that are not enabled or have no points are ignored.
        /// </summary>
        private void UpdateAxisMaximum()
        {
            DataPointCustomProperties current = default;
            double seriesValue = default;
            double maximum;
            object enumerator;
            // With no series left after filtering, the value stays at negative infinity until the
            // clamp below.
            maximum = double.NegativeInfinity;
            enumerator = VolatilityCharts.SerializationExtensions.GetSeriesCollection<Chart>(chartHost.Chart, 168, 224).GetEnumerator();
            try
            {
                while (((IEnumerator<Series>)enumerator).MoveNext())
                {
                    current = ((IEnumerator<Series>)enumerator).Current;
                    if ((current is Series) == false)
                    {
                        continue;
                    }

                    if (!VolatilityCharts.ImpliedVolatilityChart2.IsSeriesEnabled<Series>(current as Series, 493, 'Ƽ'))
                    {
                        continue;
                    }

                    if (CtlRealTimeImpliedVolatility.GetSeriesPoints<Series>(current as Series, 548, 622).Count < 1)
                    {
                        continue;
                    }

                    // An enabled, non-empty series with no entry in SeriesValues is treated as
                    // negative infinity when folded in.
                    if (chartHost.SeriesValues.TryGetValue((Series)current, out seriesValue) == false)
                    {
                        seriesValue = double.NegativeInfinity;
                    }

                    // Each qualifying series is folded into the running value through
                    // ComputeTickPrice, in the chart's series order.
                    maximum = StringTable.ComputeTickPrice(maximum, seriesValue, 994, 983);
                }
            }
            finally
            {
                if (enumerator is System.Collections.Generic.IEnumerator<Series>)
                {
                    (enumerator as System.Collections.Generic.IEnumerator<Series>).Dispose();
                }
            }

            // The loop body runs at most once, because 1 is greater than 0, so it acts as a floor.
            // For example, negative infinity from an empty fold becomes 1, and so does a stored
            // value of 0.
            while (maximum <= 0d)
            {
                maximum = 1d;
            }

            // Passes 0 to SetAxisRange on the axis that GetChartAxis returns for the first chart
            // area. This happens before the AxisY2 maximum and label format are assigned.
            Views.CtlSkewnessSimplifiedView.SetAxisRange<Axis>(Comparison.CtlHistoricalImpliedComparison.GetChartAxis<ChartArea>(chartHost.Chart.ChartAreas[0], 501, 498), 0d, 'ȡ', 532);
            chartHost.Chart.ChartAreas[0].AxisY2.Maximum = maximum;
            ((System.Windows.Forms.DataVisualization.Charting.ChartArea)chartHost.Chart.ChartAreas[0]).AxisY2.LabelStyle.Format = Properties.Resources.LookupString(8, null, 684263640, typeof(Properties.Resources));
        }

        /// <summary>
        /// The static constructor registers the resource resolver once, before the first instance
        /// is created or any static member is used.
        /// </summary>
        [SecuritySafeCritical]
        static ctlVolatilityCone()
        {
            VolatilityCharts.UiPropertyHelpers.RegisterResourceResolver();
        }
    }
}
