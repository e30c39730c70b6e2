/*
 * Keeps the chart's X-axis range in step with a range slider, rescales both Y axes whenever that
 * range changes, hides an expiry strip line, clears the status labels and rebuilds the legend.
 * ApplyAxisSettings widens the slider to its full span and returns the axis to automatic limits,
 * while OnRangeSliderChanged copies each slider range onto the axis. The HandleSliderEvents flag
 * on chartView is the shared state between the two. The strip line created by AddExpiryStripLine
 * is hidden by setting its IntervalOffset to negative infinity, which ClearLabels also does.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using beeUI;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace OpenInterestCharts
{
    internal sealed partial class OpenInterestChartPanel : AbstractPartControl
    {
        public void ApplyAxisSettings()
        {
            // With the flag off, OnRangeSliderChanged returns early. Otherwise resetting the
            // slider would write fixed limits onto the axis just before they are cleared below.
            chartView.HandleSliderEvents = false;
            chartView.RangeSlider.Range = new NRange1DD(chartView.RangeSlider.Minimum, chartView.RangeSlider.Maximum);
            chartView.HandleSliderEvents = true;
            // NaN limits make the axis take its minimum and maximum from the data rather than from
            // the slider.
            chartView.Chart.ChartAreas[0].AxisX.Minimum = double.NaN;
            chartView.Chart.ChartAreas[0].AxisX.Maximum = double.NaN;
            chartView.Chart.ResetAutoValues();
            // Both Y axes are recalculated after the X limits change, so their scale follows the
            // newly visible range.
            chartView.Chart.AutoRecalculateYScale(-1, false, AxisType.Secondary, true, 0d, true);
            chartView.Chart.AutoRecalculateYScale(-1, false, AxisType.Primary, true, 0d, true);
            chartView.Chart.Refresh();
        }

        private void OnRangeSliderChanged(object sender, RangeSliderEventArgs e)
        {
            // This is false only while ApplyAxisSettings is moving the slider itself.
            if (!chartView.HandleSliderEvents) return;

            // For example, a slider range of 10 to 40 shows only X values from 10 to 40, and the Y
            // rescale then fits that window.
            chartView.Chart.ChartAreas[0].AxisX.Minimum = chartView.RangeSlider.Range.Begin;
            chartView.Chart.ChartAreas[0].AxisX.Maximum = chartView.RangeSlider.Range.End;
            chartView.Chart.ResetAutoValues();
            chartView.Chart.AutoRecalculateYScale(-1, false, AxisType.Secondary, true, 0d, true);
            chartView.Chart.AutoRecalculateYScale(-1, false, AxisType.Primary, true, 0d, true);
        }

        private void AddExpiryStripLine()
        {
            stripLine = new StripLine();
            stripLine.BorderWidth = 1;
            stripLine.BorderDashStyle = ChartDashStyle.Solid;
            // A negative-infinity offset keeps the line outside any finite axis range until a real
            // position is assigned.
            stripLine.IntervalOffset = double.NegativeInfinity;
            chartView.Chart.ChartAreas[0].AxisX.StripLines.Add(stripLine);
        }
        
        private void ClearLabels()
        {
            // When called off the UI thread, this invokes HandleRefresh on the UI thread and
            // returns, so the resets below run only on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(HandleRefresh));
                return;
            }

            // The index is reset together with the strip line, so the two stay consistent.
            stripLineIndex = -1;
            
            if (stripLine != null)
                stripLine.IntervalOffset = double.NegativeInfinity;

            chartView.baseLabel.Text = string.Empty;
            statusLabel.Text = string.Empty;
        }

        private void CustomizeLegend(object sender, CustomizeLegendEventArgs e)
        {
            try
            {
                // The legend text colours come from the strategy's PayoffTemplate, so without it
                // the default legend items are left untouched.
                if (e == null) return;
                if (e.LegendItems == null) return;
                if (strategy == null) return;
                if (strategy.PayoffTemplate == null) return;
                // The default items are cleared, then one item is built per series in chart order.
                e.LegendItems.Clear();

                foreach (Series ser in chartView.Chart.Series)
                {
                    // A series without legend text is listed under its name, which is also used
                    // for the tooltip.
                    string legendCellText = ser.LegendText;
                    if (string.IsNullOrEmpty(legendCellText))
                        legendCellText = ser.Name;

                    LegendItem item = new LegendItem();
                    item.BackGradientStyle = ser.BackGradientStyle;
                    item.BackHatchStyle = ser.BackHatchStyle;
                    item.BackSecondaryColor = ser.BackSecondaryColor;
                    item.BorderColor = ser.BorderColor;
                    item.BorderDashStyle = ser.BorderDashStyle;
                    item.BorderWidth = ser.BorderWidth;
                    item.Color = ser.Color;

                    // Rebuilding the colour from R, G and B drops the alpha, so the swatch is
                    // opaque even for a translucent series. This overrides the colour set just
                    // above.
                    Color color = ser.Color;
                    byte red = color.R;
                    byte green = color.G;
                    byte blue = color.B;
                    item.Color = Color.FromArgb(red, green, blue);

                    item.ImageStyle = LegendImageStyle.Rectangle;
                    item.MarkerBorderColor = ser.MarkerBorderColor;
                    item.MarkerBorderWidth = ser.MarkerBorderWidth;
                    item.MarkerColor = ser.MarkerColor;
                    item.MarkerImageTransparentColor = ser.MarkerImageTransparentColor;
                    item.MarkerSize = ser.MarkerSize;
                    item.MarkerStyle = ser.MarkerStyle;
                    item.SeriesName = ser.Name;
                    item.ToolTip = legendCellText;
                    item.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleCenter);

                    LegendCell legendCellColumn = new LegendCell()
                    {
                        Alignment = ContentAlignment.MiddleLeft,
                        BackColor = Color.Transparent,
                        CellType = LegendCellType.Text,
                        Font = this.Font
                    };

                    // A disabled series keeps its legend entry, but its text is drawn in the
                    // template's grid colour.
                    if (ser.Enabled)
                        legendCellColumn.ForeColor = strategy.PayoffTemplate.ForegroundColor;
                    else
                        legendCellColumn.ForeColor = strategy.PayoffTemplate.GridColor;
                    
                    legendCellColumn.Text = legendCellText;
                    item.Cells.Add(legendCellColumn);
                    e.LegendItems.Add(item);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so legend drawing continues, possibly
                // with a partial item list.
                Logger.Iceberg.Error(ex);
            }
        }
    }
}
