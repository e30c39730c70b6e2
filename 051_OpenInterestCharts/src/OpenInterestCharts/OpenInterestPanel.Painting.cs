/*
 * Tracks the chart's mouse position while painting: it finds the data point under the cursor in
 * the first two series, shows their tooltips, and shows the ratio of the second series' value to
 * the first's in the status label. A strip line kept in PanelState.Ⴄ marks the hovered X value,
 * and it is set to negative infinity whenever there is no selection. The range slider drives the X
 * axis limits. The isInitialized flag lets RefreshChartLayout reset the slider without
 * OnRangeSliderChanged applying that reset to the axis.
 */
namespace OpenInterestCharts
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using IxroLio.OpenInterest.Resources;
    using IxroLio.UI;
    using calneVo;
    using zalneBex;
    using Nevron.GraphicsCore;
    using Nevron.UI.WinForm.Controls;

    internal sealed partial class OpenInterestPanel : AbstractPartControl
    {
        /// <summary>
        /// Any exception is logged and swallowed, so a failure here does not escape the paint
        /// event.
        /// </summary>
        private void OnChartPaint(object sender, ChartPaintEventArgs e)
        {
            try
            {
                // While PanelState.Ⴀ is set, no lookup is done and the strip line is parked at
                // negative infinity.
                if (this.PanelState.Ⴀ)
                {
                    if (this.PanelState.Ⴄ != null)
                    {
                        this.PanelState.Ⴄ.IntervalOffset = double.NegativeInfinity;
                    }
                    return;
                }

                var seriesContainer = this.chart.Series[0];
                var put = this.chart.Series[1];
                Point location = this.m_mouseLocation.Set(OpenInterestPanel.DefaultLocation);
                if (seriesContainer == null || put == null)
                {
                    return;
                }

                // A location whose X equals DefaultLocation's X counts as no cursor, so the labels
                // are cleared.
                if (location.X == OpenInterestPanel.DefaultLocation.X)
                {
                    this.ResetLabels();
                    return;
                }

                // Adding 0.5 before flooring rounds the axis value to the nearest point index: 2.6
                // gives 3, and 2.4 gives 2.
                int index = (int)Math.Floor(this.chart.ChartAreas[0].AxisX.PixelPositionToValue(location.X) + 0.5);
                // The index must fall inside both series, because both point lists are read at the
                // same index.
                if (index < 0 || index >= seriesContainer.Points.Count || index >= put.Points.Count)
                {
                    this.ResetLabels();
                    return;
                }

                DataPoint dataPoint = seriesContainer.Points[index];
                DataPoint dataPoint2 = put.Points[index];
                this.titleLabel.Text = dataPoint != null ? dataPoint.ToolTip : string.Empty;
                this.PanelState.ctlLabelHeader.Text = dataPoint2 != null ? dataPoint2.ToolTip : string.Empty;
                if (dataPoint == null || dataPoint2 == null)
                {
                    this.statusLabel.Text = string.Empty;
                    return;
                }

                // The strip line only follows the cursor while m_isActive is set.
                if (this.m_isActive && this.PanelState.Ⴄ != null)
                {
                    this.PanelState.Ⴄ.IntervalOffset = dataPoint.XValue;
                }

                // An empty point, or one without Y values, counts as 0.0.
                double callValue = (!dataPoint.IsEmpty && dataPoint.YValues != null && dataPoint.YValues.Length >= 1)
                    ? dataPoint.YValues[0]
                    : 0.0;
                double putValue = (!dataPoint2.IsEmpty && dataPoint2.YValues != null && dataPoint2.YValues.Length >= 1)
                    ? dataPoint2.YValues[0]
                    : 0.0;
                // The ratio is the second value over the first. With values 200 and 150 it is
                // 0.75, and it falls back to 1.0 when IsValidPrice rejects the first value.
                double ratio = callValue.IsValidPrice() ? (putValue / callValue) : 1.0;
                this.statusLabel.Text = string.Format(
                    CtlTradingClassExpiry.GetFallbackResourceString(),
                    ratio.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787416, null, 1), CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void PauseRefreshTimer(object _)
        {
            // Returns without doing anything when IsControlUsable returns true.
            if (IxroLio.OpenInterest.Views.CtlViewOpenInterest.IsControlUsable<Control>(this, 315, 298))
            {
                return;
            }
            var timer = this.refreshTimer;
            if (timer != null)
            {
                // Change(-1, -1) stops the timer from firing again. ConfigureChart then runs on
                // the UI thread through Invoke.
                timer.Change(-1, -1);
            }
            base.Invoke(new MethodInvoker(this.ConfigureChart));
        }

        public void ClearTitle()
        {
            this.PanelState.SymbolKey = string.Empty;
        }

        public void RefreshChartLayout()
        {
            // Clearing the flag makes OnRangeSliderChanged return early, so resetting the slider
            // to its full range does not touch the axis.
            this.isInitialized = false;
            this.rangeSlider.Range = new NRange1DD(this.rangeSlider.Minimum, this.rangeSlider.Maximum);
            this.isInitialized = true;
            // NaN limits hand the X axis range back to the chart's automatic scaling.
            this.chart.ChartAreas[0].AxisX.Minimum = double.NaN;
            this.chart.ChartAreas[0].AxisX.Maximum = double.NaN;
            this.chart.ResetAutoValues();
            beeUI.UIExtensions.AutoRecalculateYScale(this.chart, 0, false, AxisType.Secondary, true, 0.0, true);
            this.chart.Refresh();
        }

        private void OnRangeSliderChanged(object sender, RangeSliderEventArgs e)
        {
            // Returns early during RefreshChartLayout's slider reset.
            if (!this.isInitialized)
            {
                return;
            }

            // Narrows the X axis to the slider's range, then recalculates both Y axes for the
            // visible points.
            this.chart.ChartAreas[0].AxisX.Minimum = this.rangeSlider.Range.Begin;
            this.chart.ChartAreas[0].AxisX.Maximum = this.rangeSlider.Range.End;
            this.chart.ResetAutoValues();
            beeUI.UIExtensions.AutoRecalculateYScale(this.chart, -1, false, AxisType.Secondary, true, 0.0, true);
            beeUI.UIExtensions.AutoRecalculateYScale(this.chart, -1, false, AxisType.Primary, true, 0.0, true);
        }

        private void CreateStripLine()
        {
            this.PanelState.Ⴄ = new StripLine();
            this.PanelState.Ⴄ.BorderWidth = 1;
            this.PanelState.Ⴄ.BorderDashStyle = ChartDashStyle.Solid;
            // Starting at negative infinity matches the no-selection value used by OnChartPaint
            // and ResetLabels.
            this.PanelState.Ⴄ.IntervalOffset = double.NegativeInfinity;
            this.chart.ChartAreas[0].AxisX.StripLines.Add(this.PanelState.Ⴄ);
        }

        private void ResetLabels()
        {
            // Off the UI thread, RefreshView is invoked in place of this method and nothing here
            // is changed.
            if (base.InvokeRequired)
            {
                base.Invoke(new MethodInvoker(this.RefreshView));
                return;
            }

            this.PanelState.i = -1;
            if (this.PanelState.Ⴄ != null)
            {
                this.PanelState.Ⴄ.IntervalOffset = double.NegativeInfinity;
            }
            this.titleLabel.Text = string.Empty;
            this.PanelState.ctlLabelHeader.Text = string.Empty;
            this.statusLabel.Text = string.Empty;
        }
    }
}
