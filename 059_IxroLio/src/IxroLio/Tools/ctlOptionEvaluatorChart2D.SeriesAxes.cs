/*
 * Rebuilds the chart's data series and fits its two Y axes to the data. ResetSeries suspends point
 * updates, clears every series and sets its X value type. ResumeDataPointUpdates then resumes
 * updates on every series, so the two calls must be paired around filling in the points.
 * UpdateAxisRanges scans the finite Y values of enabled series, sets each Y axis to that span plus
 * a 3% margin, and falls back to automatic scaling when there is no usable span. The two mouse and
 * load handlers keep the cursor position in chartState.
 */
#region

using System;
using System.Windows.Forms.DataVisualization.Charting;

#endregion

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluatorChart2D : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Every series is left with updates suspended, so its points are not redrawn until
        /// ResumeDataPointUpdates runs.
        /// </summary>
        private void ResetSeries(bool integerXValues)
        {
            foreach (var series in this.chart.Series)
            {
                series.Points.SuspendUpdates();
                series.Points.Clear();
                if (integerXValues)
                {
                    series.XValueType = ChartValueType.Int32;
                }
                else
                {
                    series.XValueType = ChartValueType.Double;
                    // This clears the interval type of the shared X axis, once per series. The
                    // integer branch leaves the interval type unchanged.
                    this.chart.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.NotSet;
                }
            }
        }

        private void ResumeDataPointUpdates()
        {
            foreach (var series in this.chart.Series)
            {
                series.Points.ResumeUpdates();
            }
        }

        private void UpdateAxisRanges()
        {
            // Starting at the infinities lets the first finite value replace both bounds. If no
            // finite value is found, the bounds stay infinite and the axis falls back to automatic
            // scaling below.
            double primaryMin = double.PositiveInfinity, primaryMax = double.NegativeInfinity;
            double secondaryMin = double.PositiveInfinity, secondaryMax = double.NegativeInfinity;
            foreach (var series in this.chart.Series)
            {
                if (!series.Enabled) continue;

                if (series.Points == null) continue;

                if (series.Points.Count < 1) continue;

                if (series.YValuesPerPoint < 1) continue;

                foreach (var point in series.Points)
                {
                    if (point == null) continue;

                    if (point.IsEmpty) continue;

                    for (var index = 0; index < series.YValuesPerPoint; index++)
                    {
                        var value = point.YValues[index];
                        // NaN and infinite Y values would widen the range without limit, so they
                        // are skipped.
                        if (double.IsNaN(value) || double.IsInfinity(value)) continue;

                        // Any axis type other than Primary is counted toward the secondary axis.
                        if (series.YAxisType == AxisType.Primary)
                        {
                            primaryMin = Math.Min(primaryMin, value);
                            primaryMax = Math.Max(primaryMax, value);
                        }
                        else
                        {
                            secondaryMin = Math.Min(secondaryMin, value);
                            secondaryMax = Math.Max(secondaryMax, value);
                        }
                    }
                }
            }

            // Setting NaN hands scaling back to the chart. This also covers a flat range: if every
            // value is 5.0, the span is zero, and a margin of zero would give a zero-height axis.
            if (double.IsNaN(primaryMin) || double.IsNaN(primaryMax) ||
                double.IsInfinity(primaryMin) || double.IsInfinity(primaryMax) ||
                Math.Abs(primaryMax - primaryMin) < double.Epsilon)
            {
                this.chart.ChartAreas[0].AxisY.Minimum = double.NaN;
                this.chart.ChartAreas[0].AxisY.Maximum = double.NaN;
            }
            else
            {
                if (primaryMin > primaryMax)
                {
                    (primaryMax, primaryMin) = (primaryMin, primaryMax);
                }

                // For example, min 10 and max 110 give a span of 100 and a margin of 3, so the
                // axis runs from 7 to 113.
                var primaryMargin = (primaryMax - primaryMin) * 0.03;
                this.chart.ChartAreas[0].AxisY.Minimum = primaryMin - primaryMargin;
                this.chart.ChartAreas[0].AxisY.Maximum = primaryMax + primaryMargin;
            }

            if (double.IsNaN(secondaryMin) || double.IsNaN(secondaryMax) ||
                double.IsInfinity(secondaryMin) || double.IsInfinity(secondaryMax) ||
                Math.Abs(secondaryMax - secondaryMin) < double.Epsilon)
            {
                this.chart.ChartAreas[0].AxisY2.Minimum = double.NaN;
                this.chart.ChartAreas[0].AxisY2.Maximum = double.NaN;
                return;
            }

            if (secondaryMin > secondaryMax)
            {
                (secondaryMax, secondaryMin) = (secondaryMin, secondaryMax);
            }

            var secondaryMargin = (secondaryMax - secondaryMin) * 0.03;
            this.chart.ChartAreas[0].AxisY2.Minimum = secondaryMin - secondaryMargin;
            this.chart.ChartAreas[0].AxisY2.Maximum = secondaryMax + secondaryMargin;
        }

        private void OnChartLoadReset(object sender, EventArgs e)
        {
            this.chartState.CursorY = -1;
            this.chartState.CursorX = -1;
            this.chartState.CursorStripLine.IntervalOffset = double.NegativeInfinity;
            this.chartState.CrossHair.Clear();
        }

        /// <summary>
        /// The cursor's X position is only updated while IsRendering is true, but its Y position is
        /// updated on every mouse move.
        /// </summary>
        private void OnChartMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.IsRendering)
            {
                this.chartState.CursorX = e.X;
            }

            this.chartState.CursorY = e.Y;
        }
    }
}
