/*
 * Holds the state behind a payoff history chart. ChartState carries the plotted data, its x and y
 * value lists and their bounds. ChartControls keeps references to the chart area, series, strip
 * lines, title and markers. MaxPointCount and GetRange read values back from the call and put
 * series. ReleaseCharts empties the held collections and drops every reference it clears, then
 * marks itself done so later calls return at once.
 */
using galdaLio.Strategies;
using beeUI;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        private sealed class ChartState
        {
            public PayoffChartData chartData;

            public IList<double> xValues;

            public int count;

            public IList<double> yValues;

            /// <summary>
            /// The bounds start as NaN rather than zero, so an unset bound can be told apart from a
            /// real zero with double.IsNaN.
            /// </summary>
            public double minX = double.NaN;

            public double maxX = double.NaN;

            public double minY = double.NaN;

            public double maxY = double.NaN;
        }

        private sealed partial class ChartControls : IDisposable
        {
            public StripLine profitLine;

            public StripLine lossLine;

            public StripLine breakEvenLine;

            public ChartArea chartArea;

            public StripLine priceLine;

            public HorizontalValueMarker horizontalMarker;

            public LastValueMarker lastValueMarker;

            public ChartMode markerState;

            public LastValueMarker LastMarker;

            public StripLine expiryLine;

            public StripLine currentLine;

            public Title chartTitle;

            public Rectangle plotBounds;

            public Series profitSeries;

            public Series callSeries;

            public Series putSeries;

            public StripLine maxProfitLine;

            public StripLine maxLossLine;

            public StripLine zeroLine;

            /// <summary>
            /// Set at the end of ReleaseCharts and checked at its start, so a second Dispose call
            /// does nothing.
            /// </summary>
            private bool isDisposed;

            /// <summary>
            /// Returns the larger of the call and put point counts, counting a null series as zero.
            /// For example, 40 call points and 25 put points give 40, and two null series give 0.
            /// </summary>
            public int MaxPointCount()
            {
                int count = 0;
                if (callSeries != null)
                {
                    count = Math.Max(count, callSeries.Points.Count);
                }
                if (putSeries != null)
                {
                    count = Math.Max(count, putSeries.Points.Count);
                }
                return count;
            }

            /// <summary>
            /// When the index is negative or no point is found, high stays negative infinity and
            /// low stays positive infinity, so high below low marks an empty result.
            /// </summary>
            public void GetRange(int index, out double high, out double low)
            {
                high = double.NegativeInfinity;
                low = double.PositiveInfinity;
                if (index < 0)
                {
                    return;
                }

                DataPoint point = null;
                // The call series is preferred. The put series is read only when the call series
                // is null or too short, so with 3 call points and 10 put points, index 5 reads put
                // point 5.
                if (callSeries != null && callSeries.Points.Count > 0 && index < callSeries.Points.Count)
                {
                    point = callSeries.Points[index];
                }
                else if (putSeries != null && putSeries.Points.Count > 0 && index < putSeries.Points.Count)
                {
                    point = putSeries.Points[index];
                }

                object[] values = point != null ? point.Tag as object[] : null;
                // The Tag must be an object array with more than three elements whose first two
                // entries are boxed doubles, high then low. Unboxing any other type throws
                // InvalidCastException.
                if (values != null && values.Length > 3)
                {
                    high = (double)values[0];
                    low = (double)values[1];
                }
            }

            protected void ReleaseCharts(bool disposing)
            {
                if (isDisposed)
                {
                    return;
                }

                chartArea = null;
                zeroLine = null;
                breakEvenLine = null;
                profitLine = null;
                lossLine = null;
                priceLine = null;
                maxLossLine = null;
                maxProfitLine = null;
                currentLine = null;
                expiryLine = null;
                callSeries = null;

                // Each collection is emptied before its field is nulled, so any other holder of
                // the same collection object also sees it empty.
                if (PendingSeries != null)
                {
                    PendingSeries.Clear();
                }
                if (HiddenSeries != null)
                {
                    HiddenSeries.Clear();
                }
                if (AreaSeries != null)
                {
                    AreaSeries.Clear();
                }
                if (PointSeries != null)
                {
                    PointSeries.Clear();
                }
                if (ClearedSeries != null)
                {
                    ClearedSeries.Clear();
                }
                if (LineSeries != null)
                {
                    LineSeries.Clear();
                }

                PendingSeries = null;
                HiddenSeries = null;
                AreaSeries = null;
                PointSeries = null;
                ClearedSeries = null;
                LineSeries = null;
                profitSeries = null;

                if (StripLines != null)
                {
                    StripLines.Clear();
                }

                StripLines = null;
                chartTitle = null;
                horizontalMarker = null;
                lastValueMarker = null;
                LastMarker = null;
                isDisposed = true;
            }

            public void Dispose()
            {
                ReleaseCharts(true);
            }
        }
    }
}
