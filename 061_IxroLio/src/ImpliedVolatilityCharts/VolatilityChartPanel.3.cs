/*
 * Handles disposal, three custom window messages that apply prepared chart data, and a full redraw
 * that may start building the volatility series on a background task. WndProc handles messages on
 * the thread that owns the control's window. The full redraw goes ahead only when a strategy with
 * an underlying is present, the data is not downloading, there are at least 35 bars, and the busy
 * flag check succeeds.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using galdaLio;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Resources;

// ReSharper disable InconsistentNaming

namespace ImpliedVolatilityCharts
{
    internal sealed partial class VolatilityChartPanel : AbstractPartControl
    {
        #region DSP
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // StopEvent is set to null after disposal, so a second disposing pass skips it.
                if (chartControls.StopEvent != null)
                {
                    chartControls.StopEvent.Dispose();
                    chartControls.StopEvent = null;
                }
                components?.Dispose();
                components = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region WND
        /// <summary>
        /// These ids sit just past WM_USER (0x400), clear of system messages, and every handled
        /// case returns without calling base.WndProc.
        /// </summary>
        private const int WM_REDRAW_CHART = 0x401;
        private const int WM_APPLY_SETTINGS = 0x402;
        private const int WM_RENDER_POINTS = 0x403;

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_REDRAW_CHART:
                    ctlHistoryProbabilityVolatilityCone.ႭႷ(chartControls.PriceChart, '/', 0);
                    return;

                case WM_APPLY_SETTINGS:
                    // Axis limits change only when Set(null) yields a ChartSettings; any other
                    // result leaves both chart areas untouched.
                    if (chartData.Set(null) is ChartSettings settings)
                    {
                        // Both chart areas get the same X range, Open to High.
                        chartControls.PriceChart.ChartAreas[0].AxisX.Minimum = settings.Open;
                        chartControls.PriceChart.ChartAreas[0].AxisX.Maximum = settings.High;
                        chartControls.PriceChart.ChartAreas[1].AxisX.Minimum = settings.Open;
                        chartControls.PriceChart.ChartAreas[1].AxisX.Maximum = settings.High;

                        chartControls.PriceChart.ChartAreas[0].AxisY.Minimum = settings.Low;
                        chartControls.PriceChart.ChartAreas[0].AxisY.Maximum = settings.Close;

                        chartControls.PriceChart.ChartAreas[0].AxisY2.Minimum = settings.Volume;
                        chartControls.PriceChart.ChartAreas[0].AxisY2.Maximum = settings.Mean;
                        chartControls.PriceChart.ChartAreas[1].AxisY2.Minimum = settings.Variance;
                        chartControls.PriceChart.ChartAreas[1].AxisY2.Maximum = settings.Deviation;
                    }
                    return;

                case WM_RENDER_POINTS:
                    // Rendering happens only when Set(null) yields a List of VolatilityPoint.
                    if (pointsGuard.Set(null) is List<VolatilityPoint> points)
                    {
                        RenderPoints(points);
                    }
                    return;
            }
            base.WndProc(ref m);
        }
        #endregion

        #region CON
        protected override void INT_AutoSize()
        {
            // Auto-sizing is switched off rather than computed.
            m_autoSize = false;
        }
        #endregion

        #region RED

        protected override void INT_Redraw()
        {
        }

        protected override void INT_FullRedraw()
        {
            var calc = new RefreshContext
            {
                Owner = this
            };

            // If there is no strategy, no underlying, or the data is still downloading, nothing
            // happens and the chart keeps its current content.
            if (strategy != null)
                if (strategy.UserDefinedMainUnderlying != null)
                    if (!ImpliedVolatilityChartPanel.IsDownloading(strategy.UserDefinedMainUnderlying, 197, 162))
                    {
                        calc.Bars = CtlSkewness.ႳႼ(strategy.UserDefinedMainUnderlying, '±', 219);
                        // Null bars count as zero, so that case also shows the title and returns.
                        calc.Count = calc.Bars != null
                            ? calc.Bars.Count
                            : 0;

                        chartControls.PriceChart.Titles[4].Text =
                            string.Format(ctlStockVolatility2.ႰႣ(), calc.Count);
                        // Title 4 shows only when there is too little data: 20 bars makes it
                        // visible and returns early, while 35 hides it and continues.
                        chartControls.PriceChart.Titles[4].Visible = calc.Count < 35;

                        if (calc.Count < 35)
                            return;

                        // A false result returns without starting a build.
                        if (!SkewnessSettingsForm.TestAndSetFlag(chartControls.IsBusy, false, true, 'ˇ', 682))
                            return;

                        // One '#' is appended per price decimal digit; an underlying with 2 digits
                        // adds "##".
                        chartControls.PriceChart.ChartAreas[0].AxisY.LabelStyle.Format =
                            ctlVolatilityCone.Ⴐ(null, 1377525703, 0) + new string('#',
                                ((Security)strategy.UserDefinedMainUnderlying).PriceDecimalDigits);

                        calc.Entries = new List<VolatilityPoint>();
                        // OnBuildFinished runs as a continuation once BuildSeries completes,
                        // whether it finished normally or faulted.
                        var t1 = Task.Factory.StartNew(calc.BuildSeries);
                        t1.ContinueWith(calc.OnBuildFinished);
                    }
        }

        #endregion
    }
}
