/*
 * Fits both y-axes of the chart to the visible data and writes signed, colored values into labels.
 * UpdateAxisRange scans the enabled series twice, first those not on the primary axis to size
 * AxisY2, then those not on the secondary axis to size AxisY, reading only the first y-value of
 * each non-empty point. ShowPointValue blanks a label for a missing or empty point and otherwise
 * passes the point's first y-value to ApplyLabelColor, which sets the text and picks a color from
 * the chart state by sign. All axis work targets the first chart area.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IxroLio.UI;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : AbstractPartControl
    {
        // Initialize y-axis range
        private void UpdateAxisRange()
        {
            // min and max start at opposite infinities so the first accepted point replaces both;
            // if they stay infinite, no point qualified.
            double min = double.PositiveInfinity;
            double max = double.NegativeInfinity;
            foreach (var series in this.chartState.ChartView.Series)
            {
                if (series == null) continue;
                if (series.Enabled == false) continue;
                // Skipping primary-axis series leaves the ones plotted against AxisY2, which this
                // pass sizes.
                if (series.YAxisType == AxisType.Primary) continue;
                
                foreach (var point in series.Points)
                {
                    if (point == null) continue;
                    if (point.YValues == null) continue;
                    if (point.YValues.Length < 1) continue;
                    if (point.IsEmpty) continue;
                    min = Math.Min(min, point.YValues[0]);
                    max = Math.Max(max, point.YValues[0]);
                }
            }
            
            // With no data the axis is fixed at -1..1; with a spread under 1e-10 it spans one unit
            // either side of the value, so a zero-height range is never set.
            if (double.IsInfinity(min) || double.IsInfinity(max) || max - min < 0.0000000001)
            {
                // A flat series at 3 gets the range 2..4, and no data at all gets -1..1.
                var center = double.IsInfinity(min) ? 0 : min;
                this.chartState.ChartView.ChartAreas[0].AxisY2.Minimum = center - 1;
                this.chartState.ChartView.ChartAreas[0].AxisY2.Maximum = center + 1;
                this.chartState.ChartView.ChartAreas[0].AxisY2.LabelStyle.Format = KeyHelpers.GetString(5, 11L, 4, 1133357926);
            }
            else
            {
                // Five percent padding goes on each side, so data spanning 10..30 gives a margin
                // of 1 and an axis of 9..31.
                var margin = (max - min) * 0.05;
                this.chartState.ChartView.ChartAreas[0].AxisY2.Minimum = min - margin;
                this.chartState.ChartView.ChartAreas[0].AxisY2.Maximum = max + margin;
                // The larger magnitude drives the label format, so data spanning -500..20 is
                // formatted for 500.
                var largest = Math.Max(Math.Abs(max), Math.Abs(min));
                this.chartState.ChartView.ChartAreas[0].AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(largest, KeyHelpers.GetString(2, 11L, 9, 1133357921), 1);
            }
            
            // Both bounds are reset before the second pass so AxisY is sized only from its own
            // series.
            min = double.PositiveInfinity;
            max = double.NegativeInfinity;
            foreach (var series in this.chartState.ChartView.Series)
            {
                if (series == null) continue;
                if (series.Enabled == false) continue;
                // Excluding secondary-axis series keeps the ones plotted against AxisY.
                if (series.YAxisType == AxisType.Secondary) continue;
                
                foreach (var point in series.Points)
                {
                    if (point == null) continue;
                    if (point.YValues == null) continue;
                    if (point.YValues.Length < 1) continue;
                    if (point.IsEmpty) continue;
                    min = Math.Min(min, point.YValues[0]);
                    max = Math.Max(max, point.YValues[0]);
                }
            }
            
            // This is the same fallback as for AxisY2: flat or missing data gets a two-unit range
            // around the value or around zero.
            if (double.IsInfinity(min) || double.IsInfinity(max) || max - min < 0.0000000001)
            {
                var center = double.IsInfinity(min) ? 0 : min;
                this.chartState.ChartView.ChartAreas[0].AxisY.Minimum = center - 1;
                this.chartState.ChartView.ChartAreas[0].AxisY.Maximum = center + 1;
                this.chartState.ChartView.ChartAreas[0].AxisY.LabelStyle.Format = KeyHelpers.GetString(7, 0L, 4, 1133357924);
                return;
            }
            else
            {
                var margin = (max - min) * 0.05;
                this.chartState.ChartView.ChartAreas[0].AxisY.Minimum = min - margin;
                this.chartState.ChartView.ChartAreas[0].AxisY.Maximum = max + margin;
                var largest = Math.Max(Math.Abs(max), Math.Abs(min));
                this.chartState.ChartView.ChartAreas[0].AxisY.LabelStyle.Format = calneVo.Extensions.ScaleString(largest, KeyHelpers.GetString(1, 3L, 11, 1133357922), 1);
            }
        }
        
        /// <summary>
        /// An infinite value blanks the label and leaves its color unchanged, and a null label is
        /// ignored.
        /// </summary>
        private void ApplyLabelColor(Label label, double value)
        {
            if (label != null)
            {
                if (double.IsInfinity(value))
                {
                    label.Text = string.Empty;
                    return;
                }
                
                label.Text = value.ToString(string.Empty);
                
                // The accent color stays for values within double.Epsilon of zero, so exactly zero
                // takes neither the positive nor the negative color.
                Color color = this.accentColor;
                
                if (Math.Abs(value) > double.Epsilon)
                {
                    // Positive values take the primary color, and negative ones take the secondary
                    // color.
                    if (value > 0)
                    {
                        color = this.chartState.PrimaryColor;
                    }
                    else
                    {
                        color = this.chartState.SecondaryColor;
                    }
                }
                
                label.ForeColor = color;
            }
        }
        
        /// <summary>
        /// A null label is ignored, and a null or empty point clears the text without changing the
        /// color.
        /// </summary>
        private void ShowPointValue(Label label, DataPoint point)
        {
            if (label != null)
            {
                if (point == null || point.IsEmpty)
                {
                    label.Text = string.Empty;
                    return;
                }
                
                this.ApplyLabelColor(label, point.YValues[0]);
            }
        }
        
    }
}
