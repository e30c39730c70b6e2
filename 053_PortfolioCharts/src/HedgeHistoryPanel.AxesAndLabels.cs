/*
 * Sets the chart's two Y axes from the data and colours value labels by sign. ApplyChartAxisRange
 * makes two passes over the enabled series, first those on the secondary axis and then those on
 * the primary, taking the first Y value of each non-empty point. Each pass pads the axis by 5% of
 * the span and builds the label format from the largest absolute value. ColorLabelByValue writes a
 * number into a label and picks its colour, and UpdateLabelFromPoint feeds it the first Y value of
 * a data point.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using IxroLio.Portfolio.Properties;
using IxroLio.UI;
using Color = System.Drawing.Color;

#endregion

namespace PortfolioCharts
{

    internal sealed partial class HedgeHistoryPanel : AbstractPartControl
    {
        #region Change Series Metodi

        private void ApplyChartAxisRange()
        {
            double minTotal = Double.PositiveInfinity;
            double maxTotal = Double.NegativeInfinity;
            foreach (Series ss in chart.Series)
                if (ss is Series)
                {
                    if (!ss.Enabled) continue;
                    // Primary-axis series are skipped, so this pass measures only series drawn on
                    // AxisY2.
                    if (ss.YAxisType == AxisType.Primary) continue;
                    foreach (DataPoint dp in ss.Points)
                        if (dp is DataPoint && dp.YValues != null && dp.YValues.Length >= 1 && !dp.IsEmpty)
                        {
                            minTotal = Math.Min(minTotal, dp.YValues[0]);
                            maxTotal = Math.Max(maxTotal, dp.YValues[0]);
                        }

                }
            // No usable point gets a -1..1 range, a range under 1e-10 one unit either side of the
            // value. Setting min equal to max would leave the axis with no span.
            if (double.IsInfinity(minTotal) || double.IsInfinity(maxTotal) || maxTotal - minTotal < 1e-10)
            {
                chart.ChartAreas[0].AxisY2.Minimum = double.IsInfinity(minTotal) ? -1 : minTotal - 1;
                chart.ChartAreas[0].AxisY2.Maximum = double.IsInfinity(minTotal) ? 1 : minTotal + 1;
                chart.ChartAreas[0].AxisY2.LabelStyle.Format = Resources.Message_OperationInfoClipboard;
            }
            else
            {
                // Padding is 5% of the span. For values from 10 to 30 the spread is 20 × 0.05 = 1,
                // so the axis runs from 9 to 31.
                double secondarySpread = (maxTotal - minTotal) * 0.05;
                chart.ChartAreas[0].AxisY2.Minimum = minTotal - secondarySpread;
                chart.ChartAreas[0].AxisY2.Maximum = maxTotal + secondarySpread;

                // The format is chosen from the largest magnitude, so for -50..20 the value passed
                // is 50, not the span of 70.
                double secondaryMax = Math.Max(Math.Abs(maxTotal), Math.Abs(minTotal));

                chart.ChartAreas[0].AxisY2.LabelStyle.Format = secondaryMax.ScaleString(Resources.FrmCreateReport_OnButtonClick, 1);
            }

            // The bounds must be reset before the second pass, or the primary axis would inherit
            // the secondary extremes.
            minTotal = Double.PositiveInfinity;
            maxTotal = Double.NegativeInfinity;
            foreach (Series ss in chart.Series)
                if (ss is Series)
                {
                    if (!ss.Enabled) continue;
                    // This pass is the mirror of the first and covers only series on the primary
                    // AxisY.
                    if (ss.YAxisType == AxisType.Secondary) continue;
                    foreach (DataPoint dp in ss.Points)
                        if (dp is DataPoint && dp.YValues != null && dp.YValues.Length >= 1 && !dp.IsEmpty)
                        {
                            minTotal = Math.Min(minTotal, dp.YValues[0]);
                            maxTotal = Math.Max(maxTotal, dp.YValues[0]);
                        }

                }
            if (double.IsInfinity(minTotal) || double.IsInfinity(maxTotal) || maxTotal - minTotal < 1e-10)
            {
                chart.ChartAreas[0].AxisY.Maximum = double.IsInfinity(minTotal) ? 1 : minTotal + 1;
                chart.ChartAreas[0].AxisY.Minimum = double.IsInfinity(minTotal) ? -1 : minTotal - 1;
                chart.ChartAreas[0].AxisY.LabelStyle.Format = Resources.Message_OperationInfoClipboard;
                // The return skips the padded range and scaled format below, which need a real
                // span.
                return;
            }
            double spread = (maxTotal - minTotal) * 0.05;
            chart.ChartAreas[0].AxisY.Minimum = minTotal - spread;
            chart.ChartAreas[0].AxisY.Maximum = maxTotal + spread;

            double max = Math.Max(Math.Abs(maxTotal), Math.Abs(minTotal));

            chart.ChartAreas[0].AxisY.LabelStyle.Format = max.ScaleString(Resources.FrmCreateReport_OnButtonClick, 1);
        }

        /// <summary>
        /// The parameter named color is the value shown, not a colour. NaN clears the text and
        /// leaves the previous ForeColor in place.
        /// </summary>
        private void ColorLabelByValue(Label target, double color)
        {
            if (target == null) return;
            if (double.IsNaN(color))
            {
                target.Text = string.Empty;
                return;
            }
            target.Text = color.ToString(string.Empty);
            Color colors = quickAlerts.NeutralColor;
            // Values within double.Epsilon of zero keep the neutral colour. Positive values get
            // defaultForeColor and negative ones quickAlerts.NegativeColor.
            if (Math.Abs(color) > double.Epsilon)
            {
                if (color > 0)
                    colors = defaultForeColor;
                else colors = quickAlerts.NegativeColor;
            }
            target.ForeColor = colors;
        }

        private void UpdateLabelFromPoint(Label target, DataPoint color)
        {
            if (target == null) return;
            // A null or empty point only blanks the text, so the label keeps its last colour.
            // Otherwise only YValues[0] is used.
            if (color == null || color.IsEmpty)
                target.Text = string.Empty;
            else ColorLabelByValue(target, color.YValues[0]);
        }

        #endregion
    }
}
