/*
 * Fits the chart's two vertical axes to the enabled series plotted on them, and fills labels with
 * values colored by sign. RefreshChartScale makes two passes over the series: the first sets
 * AxisY2 from series not on the primary axis, the second sets AxisY from series not on the
 * secondary axis. Each axis is padded by 5% of its spread and gets a label format that ScaleString
 * picks from the larger magnitude. SetPointLabel clears the label for a missing or empty point and
 * otherwise passes the point's first Y value to ApplyValueColor.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using elbeRen;
using beeHistoricalData;
using IxroLio.Payoff;
using IxroLio.UI;
using Nevron.Chart;
using calneVo;
using Nevron.Presentation;
using System.Resources;
using IxroLio.Portfolio.Views;
using galdaLio;
using IxroLio.Tools;
using System.Drawing.Drawing2D;

namespace PortfolioCharts
{
    internal sealed partial class HedgeHistoryChartPart : AbstractPartControl {
        void RefreshChartScale() {
            double minY = Double.PositiveInfinity;
            double maxY = Double.NegativeInfinity;

            // Only the first Y value of each point counts, and points with no Y values or marked
            // empty are skipped.
            foreach (var item in chart.Series)
                if (item is Series && (item.Enabled) && item.YAxisType != AxisType.Primary)
                    foreach (var dp in (item as Series).Points) {
                        if (dp?.YValues == null) continue;
                        if (dp.YValues.Length < 1) continue;
                        if (dp.IsEmpty) continue;

                        minY = Math.Min(minY, dp.YValues[0]);
                        maxY = Math.Max(maxY, dp.YValues[0]);
                    }

            // With no qualifying points both bounds stay infinite, and zeroing them sends the
            // check below to its flat branch.
            if (double.IsInfinity(minY)) minY = 0;
            if (double.IsInfinity(maxY)) maxY = 0;

            // A spread under 1e-10, including the case with no points, spans one unit either side
            // of the value (-1..1 with no points), so the axis never has zero height.
            if (maxY - minY < 1e-10) {
                chart.ChartAreas[0].AxisY2.Minimum = minY - 1;
                chart.ChartAreas[0].AxisY2.Maximum = minY + 1;

                chart.ChartAreas[0].AxisY2.LabelStyle.Format = "F2";
            } else {
                // With min 10 and max 30 the padding is 1, so the axis runs from 9 to 31.
                double secondaryRange = (maxY - minY) * 0.05;

                chart.ChartAreas[0].AxisY2.Minimum = (minY - secondaryRange);
                chart.ChartAreas[0].AxisY2.Maximum = (maxY + secondaryRange);

                // The larger magnitude sets the label format, so min -500 and max 20 format by
                // 500.
                double secondaryMaxAbs = Math.Max(Math.Abs(maxY), Math.Abs(minY));
                chart.ChartAreas[0].AxisY2.LabelStyle.Format = secondaryMaxAbs.ScaleString("0.00");
            }

            // Reset so the primary axis is not bounded by secondary-axis values.
            minY = Double.PositiveInfinity;
            maxY = Double.NegativeInfinity;

            foreach (var item in chart.Series)
                if (item is Series && (item.Enabled) && item.YAxisType != AxisType.Secondary)
                    foreach (var dp in (item as Series).Points) {
                        if (dp?.YValues == null) continue;
                        if (dp.YValues.Length < 1) continue;
                        if (dp.IsEmpty) continue;

                        minY = Math.Min(minY, dp.YValues[0]);
                        maxY = Math.Max(maxY, dp.YValues[0]);
                    }

            if (double.IsInfinity(minY)) minY = 0;
            if (double.IsInfinity(maxY)) maxY = 0;

            if (maxY - minY < 1e-10) {
                chart.ChartAreas[0].AxisY.Minimum = minY - 1;
                chart.ChartAreas[0].AxisY.Maximum = minY + 1;

                chart.ChartAreas[0].AxisY.LabelStyle.Format = "F2";
                // The return skips the padding and format steps below, which only a nonzero spread
                // needs.
                return;
            }

            double range = (maxY - minY) * 0.05;

            chart.ChartAreas[0].AxisY.Minimum = (minY - range);
            chart.ChartAreas[0].AxisY.Maximum = (maxY + range);

            double maxAbs = Math.Max(Math.Abs(maxY), Math.Abs(minY));
            chart.ChartAreas[0].AxisY.LabelStyle.Format = maxAbs.ScaleString("0.00");
        }

        void ApplyValueColor(Label label, double value) {
            if (label == null) return;

            if (double.IsNaN(value)) {
                label.Text = string.Empty;
                return;
            }

            // An empty format string gives the general numeric format.
            label.Text = value.ToString(string.Empty);

            // A magnitude at most double.Epsilon, in practice zero, keeps PrimaryColor, positives
            // take AxisColor and negatives take GridColor.
            Color c = chartControls.PrimaryColor;
            if (Math.Abs(value) > double.Epsilon) {
                if (value > 0)
                    c = chartControls.AxisColor;
                else c = chartControls.GridColor;
            }
            label.ForeColor = c;
        }

        void SetPointLabel(Label label, DataPoint dp) {
            if (label == null) return;

            if (dp == null) {
                label.Text = string.Empty;
                return;
            }

            // An empty point clears the text but leaves the previous ForeColor in place.
            if (dp.IsEmpty) {
                label.Text = string.Empty;
            } else {
                // Only the first Y value is read, so a non-empty point must carry at least one.
                ApplyValueColor(label, dp.YValues[0]);
            }
        }
    }
}
