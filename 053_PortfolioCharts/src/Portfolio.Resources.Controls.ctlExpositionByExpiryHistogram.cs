/*
 * Recomputes the Y-axis bounds and label formats of the chart's first two chart areas from the
 * first Y value of the points in enabled series. UpdateScales works out a window of point indexes
 * for the first area from its X axis and uses every point for the second area. It folds each
 * area's values into a running minimum and maximum through AccumulateRange. It then turns the
 * larger absolute value into the axis maximum, or sets the bounds to NaN, which the chart library
 * treats as automatic scaling.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class ChartExportControl : AbstractPartControl
    {
        private void UpdateScales()
        {
            // The first point position defaults to zero and is replaced by the rounded X-axis
            // minimum when ExecutionHelper.ႠႠ returns false.
            int first = 0;
            if (!ExecutionHelper.ႠႠ(AxisAccessor.GetMinimum(this.chart.ChartAreas[0].AxisX, 'ϵ', 954), 999, 910))
                first = (int)GridAccessor.RoundValue(AxisAccessor.GetMinimum(this.chart.ChartAreas[0].AxisX, 'Á', 142), 'Ʋ', 453);

            int last = 0;
            // Finds the largest point count among enabled series that belong to the first chart
            // area.
            foreach (Series series in this.chart.Series)
            {
                if (series != null && series.Enabled && series.ChartArea == this.chart.ChartAreas[0].Name)
                    last = Math.Max(last, series.Points.Count);
            }
            // If no such series has points, neither area's scales are changed.
            if (last < 1)
                return;

            if (!ExecutionHelper.ႠႠ(GreeksSettingsPanel.GetAxisValue(this.chart.ChartAreas[0].AxisX, '͒', 'ͼ'), 944, 985))
                last = (int)GridAccessor.RoundValue(GreeksSettingsPanel.GetAxisValue(this.chart.ChartAreas[0].AxisX, 'ϰ', 'Ϟ'), 'ǣ', 404);

            first = Math.Max(first, 0);
            double minimum = double.PositiveInfinity;
            double maximum = double.NegativeInfinity;

            foreach (Series series in this.chart.Series)
            {
                if (series != null && series.Enabled && series.ChartArea == this.chart.ChartAreas[0].Name)
                    AccumulateRange(series, first - 1, last - 1, ref minimum, ref maximum);
            }

            if (!ExecutionHelper.ႠႠ(maximum, 96, 10) && !ExecutionHelper.ႠႠ(minimum, 491, 385))
            {
                // Makes the range symmetric about zero; for example, min -3 and max 7 become -7
                // and 7 before CalculateScales adjusts them by reference.
                maximum = Math.Max(Math.Abs(maximum), Math.Abs(minimum));
                minimum = -maximum;
                calneVo.Extensions.CalculateScales(ref minimum, ref maximum);
                HedgeSettingsForm2.SetMinimum(this.chart.ChartAreas[0].AxisY, 0d, 340, 322);
                this.chart.ChartAreas[0].AxisY.Maximum = maximum;
                this.chart.ChartAreas[0].AxisY.LabelStyle.Format = calneVo.Extensions.ScaleString(maximum, TextBuilder.ႨႨ(8, 13L, 0, 1133357931), 1);
            }
            else
            {
                this.chart.ChartAreas[0].AxisY.Minimum = double.NaN;
                this.chart.ChartAreas[0].AxisY.Maximum = double.NaN;
                this.chart.ChartAreas[0].AxisY.LabelStyle.Format = TextBuilder.ႨႨ(1, 0L, 2, 1133357922);
            }

            minimum = double.PositiveInfinity;
            maximum = double.NegativeInfinity;
            foreach (Series series in this.chart.Series)
            {
                if (series != null && series.Enabled && series.ChartArea == this.chart.ChartAreas[1].Name)
                    AccumulateRange(series, int.MinValue, int.MaxValue, ref minimum, ref maximum);
            }

            // Both bounds stay infinite when no enabled series in the second area has points.
            if (!double.IsInfinity(maximum) && !double.IsInfinity(minimum))
            {
                maximum = Math.Max(Math.Abs(maximum), Math.Abs(minimum));
                minimum = -maximum;
                calneVo.Extensions.CalculateScales(ref minimum, ref maximum);
                this.chart.ChartAreas[1].AxisY2.Minimum = 0d;
                this.chart.ChartAreas[1].AxisY2.Maximum = maximum;
                this.chart.ChartAreas[1].AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(maximum, TextBuilder.ႨႨ(8, 0L, 9, 1133357931), 1);
            }
            else
            {
                this.chart.ChartAreas[1].AxisY2.Minimum = double.NaN;
                this.chart.ChartAreas[1].AxisY2.Maximum = double.NaN;
                this.chart.ChartAreas[1].AxisY2.LabelStyle.Format = TextBuilder.ႨႨ(4, 11L, 7, 1133357927);
            }
        }

        /// <summary>
        /// Widens minimum and maximum by reference, so callers seed them with positive and negative
        /// infinity and can fold in several series.
        /// </summary>
        private static void AccumulateRange(Series series, int from, int to, ref double minimum, ref double maximum)
        {
            if (series is null)
                return;
            if (!series.Enabled)
                return;
            if (series.Points.Count < 1)
                return;
            // Clamps both indexes to 0..Count-1; for example, with 3 points, -1..10 becomes 0..2,
            // and the loop is skipped if from ends above to.
            from = Math.Max(from, 0);
            from = Math.Min(from, series.Points.Count - 1);
            to = Math.Max(to, 0);
            to = Math.Min(to, series.Points.Count - 1);
            for (int index = from; index <= to; index++)
            {
                double value = series.Points[index].YValues[0];
                minimum = Math.Min(minimum, value);
                maximum = Math.Max(maximum, value);
            }
        }
    }
}
