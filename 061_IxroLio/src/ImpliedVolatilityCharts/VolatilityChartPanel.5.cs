/*
 * Turns a range-slider selection and a chart click into numbers shown by the volatility panel.
 * When the slider moves, the selected index window is scanned across three groups of series to
 * find the lowest and highest first Y value in each group. Those ranges and the window bounds go
 * into a ChartSettings stored in chartData, and then a message is posted to HWND. A mouse click
 * records the pointer position in lineWidth and chartControls.MouseY and signals RefreshEvent.
 * During chart painting, UpdateValueLabels turns lineWidth back into an axis value, picks the
 * matching entry in dataPoints, moves two strip lines there and fills the labels from that point.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Nevron.UI.WinForm.Controls;

using IxroLio.UI;

namespace ImpliedVolatilityCharts
{
    internal sealed partial class VolatilityChartPanel
        : AbstractPartControl
    {
        #region Private EventHandlers and Delegates...

        /// <summary>
        /// Reads the slider window and computes one value range for each of three series groups; it
        /// does nothing unless Begin is below End.
        /// </summary>
        private void HandleRangeSliderChanged(object sender, RangeSliderEventArgs e)
        {
            // The casts truncate slider positions to point indices, so a Begin of 3.7 becomes
            // index 3.
            int beginIndex = (int)chartControls.RangeSlider.Begin;
            int endIndex = (int)chartControls.RangeSlider.End;

            if (beginIndex < endIndex)
            {
                // Each range starts as NaN, which is what is stored when a group has no usable
                // data.
                double min2xStdDevMin = double.NaN;
                double min2xStdDevMoveMax = double.NaN;
                double min1xStdDevMin = double.NaN;
                double min1xStdDevMoveMax = double.NaN;
                double min05xStdDevMin = double.NaN;
                double min05xStdDevMoveMax = double.NaN;

                ComputeSeriesRange(beginIndex
                                 , endIndex
                                 , new List<Series> { chartControls.SeriesDownside2x }
                                 , out min2xStdDevMin, out min2xStdDevMoveMax);

                // These six series share one range, so their common minimum and maximum are found
                // together.
                ComputeSeriesRange(beginIndex
                                 , endIndex
                                 , new List<Series>
                                       {
                                           chartControls.SeriesDownside1x
                                         , chartControls.SeriesUpside1x
                                         , chartControls.MaxSeries
                                         , historicalSeries
                                         , chartControls.MinSeries
                                         , impliedSeries
                                       }
                                 , out min1xStdDevMin, out min1xStdDevMoveMax);

                // When isReady is set, the third range is fixed at 0 to 100 and these series are
                // not scanned.
                if (isReady)
                {
                    min05xStdDevMin = 0D;
                    min05xStdDevMoveMax = 100D;
                }
                else
                {
                    ComputeSeriesRange(beginIndex
                                     , endIndex
                                     , new List<Series>
                                           {
                                               chartControls.SeriesDownside1_2x
                                             , coneSeries
                                             , chartControls.Other1xUpper
                                             , skewSeries
                                             , chartControls.Other1xLower
                                             , chartControls.OtherLowerProbability
                                           }
                                     , out min05xStdDevMin, out min05xStdDevMoveMax);
                }

                // A NaN bound passes these checks unchanged, because comparisons with NaN are
                // false; only infinite or equal bounds are turned into NaN here.
                if (double.IsInfinity(min2xStdDevMin)
                    || double.IsInfinity(min2xStdDevMoveMax)
                    || Math.Abs(min2xStdDevMin - min2xStdDevMoveMax) < double.Epsilon)
                {
                    min2xStdDevMin = min2xStdDevMoveMax = double.NaN;
                }

                if (double.IsInfinity(min1xStdDevMin)
                    || double.IsInfinity(min1xStdDevMoveMax)
                    || Math.Abs(min1xStdDevMin - min1xStdDevMoveMax) < double.Epsilon)
                {
                    min1xStdDevMin = min1xStdDevMoveMax = double.NaN;
                }

                if (double.IsInfinity(min05xStdDevMin)
                    || double.IsInfinity(min05xStdDevMoveMax)
                    || Math.Abs(min05xStdDevMin - min05xStdDevMoveMax) < double.Epsilon)
                {
                    min05xStdDevMin = min05xStdDevMoveMax = double.NaN;
                }

                // Open and High carry the begin and end indices, Low and Close the first group's
                // range, Volume and Mean the second, and Variance and Deviation the third.
                var resultDTO = new ChartSettings
                                    {
                                        Open = beginIndex
                                      , High = endIndex
                                      , Low = min2xStdDevMin
                                      , Close = min2xStdDevMoveMax
                                      , Volume = min1xStdDevMin
                                      , Mean = min1xStdDevMoveMax
                                      , Variance = min05xStdDevMin
                                      , Deviation = min05xStdDevMoveMax
                                    };

                // chartData.Value is assigned before the message to HWND is sent, so it already
                // holds the new settings at that point.
                chartData.Value = resultDTO;

                beeUI.UIExtensions.PostMessage(HWND, 0x0402, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Scans indices beginIndex through endIndex inclusive and returns the lowest and highest
        /// first Y value found across every series in the list. Both outputs are NaN when the input
        /// is unusable, no point qualifies, or all values are equal.
        /// </summary>
        private static void ComputeSeriesRange(int beginIndex, int endIndex, List<Series> seriesList, out double minlMin, out double minlMax)
        {
            // Each early return below leaves both outputs as NaN.
            minlMin = minlMax = double.NaN;

            int index;
            double temporaryValue;

            if (seriesList == null)
            {
                return;
            }

            if (seriesList.Count < 1)
            {
                return;
            }

            if (beginIndex >= endIndex)
            {
                return;
            }

            // A negative start is clamped to 0; the end is not clamped, because series too short
            // for an index are skipped per point.
            if (beginIndex < 0)
            {
                beginIndex = 0;
            }

            // Starting from opposite infinities lets the first accepted value replace both bounds.
            minlMin = double.PositiveInfinity;
            minlMax = double.NegativeInfinity;

            index = beginIndex;

            // The end index is inclusive: begin 2 and end 4 visit indices 2, 3 and 4.
            while (index <= endIndex)
            {
                foreach (Series series in seriesList)
                {
                    if (series == null)
                    {
                        continue;
                    }

                    if (!series.Enabled)
                    {
                        continue;
                    }

                    // A series with fewer points is skipped only at this index; the other series
                    // still count there.
                    if (series.Points.Count <= index)
                    {
                        continue;
                    }

                    DataPoint point = series.Points[index];

                    if (point == null)
                    {
                        continue;
                    }

                    if (point.IsEmpty)
                    {
                        continue;
                    }

                    if (point.YValues == null)
                    {
                        continue;
                    }

                    if (point.YValues.Length < 1)
                    {
                        continue;
                    }

                    // Only the first Y value of a point is compared, so a point with several Y
                    // values adds one number to the range.
                    temporaryValue = point.YValues[0];

                    if (temporaryValue > minlMax)
                    {
                        minlMax = temporaryValue;
                    }

                    if (temporaryValue < minlMin)
                    {
                        minlMin = temporaryValue;
                    }
                }

                index++;
            }

            // If no point passed the filters, the infinities were never replaced and both outputs
            // become NaN.
            if (double.IsInfinity(minlMin) || double.IsInfinity(minlMax))
            {
                minlMin = minlMax = double.NaN;
                return;
            }

            // A flat range becomes NaN as well: values 5, 5, 5 give min 5 and max 5, so both are
            // cleared.
            if (Math.Abs(minlMax - minlMin) < double.Epsilon)
            {
                minlMin = minlMax = double.NaN;
            }
        }

        /// <summary>
        /// Does nothing while drawing is off. Otherwise it stores the click X in lineWidth, which
        /// the paint handler reads, and the Y in chartControls.MouseY.
        /// </summary>
        private void HandleChartMouseDown(object d, MouseEventArgs m)
        {
            if (chartControls.DrawGraphics == false)
            {
                return;
            }

            // State the mouse pointer
            lineWidth = m.X;
            chartControls.MouseY = m.Y;

            // Signalling RefreshEvent lets whatever waits on it redraw with the new pointer
            // position.
            chartControls.RefreshEvent.Set();
        }

        /// <summary>
        /// Runs while the chart paints and shows the details of the data point under the stored
        /// click X. Each guard exits without changing any label.
        /// </summary>
        private void UpdateValueLabels(object d, ChartPaintEventArgs m)
        {
            try
            {
                if (lineWidth < 0)
                {
                    return;
                }

                if (dataPoints == null)
                {
                    return;
                }

                if (!chartControls.DrawGraphics)
                {
                    return;
                }

                double realXValue = double.NaN;

                try
                {
                    // Any exception from the pixel conversion is treated as having no value, so
                    // the method just returns.
                    realXValue = chartControls.Chart.ChartAreas[0].AxisX.PixelPositionToValue(lineWidth);
                }
                catch
                {
                    realXValue = double.NaN;
                }

                if (double.IsNaN(realXValue))
                {
                    return;
                }

                // The axis value is taken as one above the list index and rounded: 3.4 gives index
                // 2. Math.Round rounds halves to even, so 3.5 gives 2.5, which rounds to 2.
                int selectedIndex = (int)Math.Round(realXValue - 1D);

                if (selectedIndex < 0)
                {
                    return;
                }

                if (selectedIndex >= dataPoints.Count)
                {
                    return;
                }

                // Entries that are not VolatilityPoint give null and end the update.
                var point = dataPoints[selectedIndex] as VolatilityPoint;

                if (point == null)
                {
                    return;
                }

                // Both strip lines are placed at the unrounded axis value, so they follow the
                // click and do not snap to the point's index.
                chartControls.LowerPriceStripLine.IntervalOffset = realXValue;

                chartControls.UpperPriceStripLine.IntervalOffset = realXValue;

                chartControls.LabelDate.Text = point.LastUpdate.ToString("d");

                chartControls.LabelOffset.Text = point.Offset.ToString(".00", CultureInfo.CurrentCulture);

                hv30LabelValue.Text = point.Bid.ToString(".00", CultureInfo.CurrentCulture);

                valueLabel.Text = point.Ask.ToString(".00", CultureInfo.CurrentCulture);

                dateLabel2.Text = point.Spot.ToString(".00", CultureInfo.CurrentCulture);

                chartControls.LabelStrike.Text = point.Strike.ToString(".00", CultureInfo.CurrentCulture);

                hv75Label.Text = point.Rate.ToString(".00", CultureInfo.CurrentCulture);

                hv150Label.Text = point.Dividend.ToString(".00", CultureInfo.CurrentCulture);

                dateLabel.Text = point.Price.ToString(".00", CultureInfo.CurrentCulture);

                labelHistoricalCaption.Text = point.Yield.ToString(".00", CultureInfo.CurrentCulture);

                // The label values from here on are computed by the point's own methods, not read
                // from stored fields.
                chartControls.LabelVega.Text = point.ComputeVega().ToString(".00", CultureInfo.CurrentCulture);

                chartControls.LabelSkew.Text = point.ComputeSkew().ToString(".00", CultureInfo.InvariantCulture);

                chartControls.LabelTerm.Text = point.ComputeTerm().ToString(".00", CultureInfo.InvariantCulture);

                chartControls.LabelRank.Text = point.ComputeRank().ToString(".00", CultureInfo.InvariantCulture);

                hv75Chart.Text = point.ComputeDelta().ToString(".00", CultureInfo.InvariantCulture);

                hv150Chart.Text = point.ComputeGamma().ToString(".00", CultureInfo.InvariantCulture);
            }
            catch (Exception exception)
            {
                // Exceptions are logged and not rethrown, so a failure here ends this label update
                // without passing the exception on from the paint handler.
                zalneBex.Logger.Iceberg.Error(exception as System.Exception);
            }
        }

        #endregion
    }
}
