/*
 * Applies the strategy's payoff template colours to the comparison chart, its strip lines,
 * cursors, series and panels, and handles redraw requests and x-axis range work. ApplyTemplate
 * reads colours from the template and from Global.GetComparisonColors, and passes series colours
 * through ApplySeriesColor, which skips null series. ResetXZoom clears the stored price and cursor
 * value, flags the primary and every comparison context as changed, then sets redrawSignal.
 * ComputeXRange merges the payoff x-ranges of those same contexts into one range.
 */
using DevComponents.DotNetBar;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using galdaLio.Strategies;
using beeUI;
using Support;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        public void ApplyTemplate()
        {
            // Nothing is changed unless both the strategy and its template exist, so every later
            // line can read strategy.PayoffTemplate without a null check.
            if (strategy == null || strategy.PayoffTemplate == null)
                return;

            var metroParameters = StyleManager.MetroColorGeneratorParameters;
            var luminance = ctlSimplePayoff.GetColorLuminance(ctlPayoffTemplateOpenInterest.ResolveMetroColor(ref metroParameters, ':', 86), 502, 420);
            var chartColor = ctlSimplePayoff.GetPayoffChartColor(strategy.PayoffTemplate, 'Ȝ', 'Ȃ');

            PayoffSettingsControl.ApplyTemplateToChart(strategy.PayoffTemplate, this.payoffChart, 413, 'ƶ');

            this.payoffChart.ChartAreas[0].AxisY2.StripLines[0].BorderColor = ctlSimplePayoff.GetPayoffChartColor(strategy.PayoffTemplate, 'Ρ', '΄');
            this.payoffChart.ChartAreas[0].AxisY2.StripLines[0].BackColor = ctlSimplePayoff.GetPayoffChartColor(strategy.PayoffTemplate, 'η', 'Β');

            SetCursorColor(frmComparisonPayoffSettings.GetChartCursor(this.payoffChart.ChartAreas[0], 941, 'ϖ'), ColorSettingsPanel.GetTemplateColor(strategy.PayoffTemplate, 937, 952), '̱', 862);
            SetCursorColor(frmComparisonPayoffSettings.GetChartCursor(this.payoffChart.ChartAreas[0], 114, '\u000E'), ColorSettingsPanel.GetTemplateColor(strategy.PayoffTemplate, 216, 201), '\u000C', 99);

            ApplySeriesColor(this.exposure.PutSeries, ColorSettingsPanel.GetTemplateColor(strategy.PayoffTemplate, 881, 865));
            ApplySeriesColor(this.MarkerSeries, ctlPortfolioHistoryDataColors.GetTemplateColor(strategy.PayoffTemplate, 991, 'ι'));

            // The alpha depends on whether the returned luminance is above 127, while the RGB of
            // chartColor is kept. For example, a luminance of 200 gives alpha 64 and a luminance
            // of 100 gives alpha 32.
            this.payoffChart.Titles[2].ForeColor = luminance > 127 ? Color.FromArgb(64, chartColor) : Color.FromArgb(32, chartColor);
            this.payoffChart.Titles[3].ForeColor = luminance > 127 ? Color.FromArgb(64, chartColor) : Color.FromArgb(32, chartColor);

            this.expiryStripLine.BorderColor = StdDevColor;
            this.expiryStripLine.BackColor = StdDevColor;
            this.PriceMarkerLine.BorderColor = StdDevColor;
            this.PriceMarkerLine.BackColor = StdDevColor;

            this.exposure.ZeroStripLine.BorderColor = MontecarloColor;
            this.exposure.ZeroStripLine.BackColor = MontecarloColor;
            this.lowerStripLine.BorderColor = MontecarloColor;
            this.lowerStripLine.BackColor = MontecarloColor;

            this.exposure.SpotStripLine.BorderColor = ExcursionColor;
            this.exposure.SpotStripLine.BackColor = ExcursionColor;
            this.excursionLine.BorderColor = ExcursionColor;
            this.excursionLine.BackColor = ExcursionColor;

            this.cursorStripLine.BorderColor = chartColor;
            this.cursorStripLine.BackColor = chartColor;

            this.crossHairHelper.BackgroundColor = strategy.PayoffTemplate.CrosshairBackground;
            this.bottomPanel.BackColor = strategy.PayoffTemplate.BackgroundColorBottom;
            this.controlsPanel.BackColor = strategy.PayoffTemplate.BackgroundColorBottom;

            this.HasInfoBar = strategy.PayoffTemplate.ShowInfoBar;

            // This assumes the chart has at least seven series, three titles and one chart area
            // whose secondary Y axis has a strip line; a missing index throws.
            this.payoffChart.Series[6].Color = StyleManager.MetroColorGeneratorParameters.BaseColor;
            this.payoffChart.Series[6].BorderColor = StyleManager.MetroColorGeneratorParameters.BaseColor;

            // Each of the first four entries must hold at least one colour. Entry i colours one
            // series and one panel, so a comparison series and its panel share a colour.
            var colors = Global.GetComparisonColors();

            ApplySeriesColor(this.secondarySeries, colors[0][0]);
            ApplySeriesColor(this.exposure.NetSeries, colors[1][0]);
            ApplySeriesColor(this.exposure.AggregateSeries, colors[2][0]);
            ApplySeriesColor(this.exposure.CallSeries, colors[3][0]);

            this.chartPanel.BackColor = StyleManager.MetroColorGeneratorParameters.BaseColor;
            this.chartPanel2.BackColor = colors[0][0];
            this.leftPanel.BackColor = colors[1][0];
            this.rightPanel.BackColor = colors[2][0];
            this.exposure.ChartPanel.BackColor = colors[3][0];
        }

        private static void ApplySeriesColor(Series series, Color color)
        {
            // Null series are ignored, so optional series need no checks at the call sites.
            if (series is null)
                return;

            ctlXHistoryRiskReward.SetDataPointBorderColors(series, color, 46, 80);
            ctlXHistoryRiskReward.SetDataPointBorderColors(series, color, 599, 554);
            // The series colour is set after the two data-point border passes, which both use the
            // same colour.
            series.Color = color;
        }

        private void ResetStripOffset()
        {
            PayoffTemplateControl.SetLongValue(exposure.LastUpdateTicks, -1L, 908, 'ς');
            PayoffTemplateControl.SetLongValue(exposure.LastRenderTicks, -1L, 860, '̒');

            // A negative-infinity offset leaves the cursor strip line with no finite position
            // until UpdateRefreshTimer assigns the calculator's strike.
            cursorStripLine.IntervalOffset = double.NegativeInfinity;
        }

        #region Background Operations

        private void RequestRedraw(object state)
        {
            // Nothing is posted once the disposal check reports the control as gone, so no message
            // targets a dead window handle.
            if (ctlPayoffTemplateOpenInterest.IsControlDisposed(this, 77, '}'))
                return;

            UIExtensions.PostMessage(HWND, 1028u, IntPtr.Zero, IntPtr.Zero);
        }

        private void UpdateRefreshTimer()
        {
            try
            {
                // Setting the timer to null after disposing it means the next call's
                // null-conditional Dispose does nothing.
                exposure.AnimationTimer?.Dispose();
                exposure.AnimationTimer = null;

                // This line is inside the try block, so a failure here, such as a null calculator,
                // is logged instead of thrown.
                cursorStripLine.IntervalOffset = calculator.Strike;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        #endregion

        #region Calculation MinMax and Init Cross-Hair (Zoom Reset)

        public void ResetXZoom()
        {
            lastPrice = double.NaN;
            exposure.CursorValue = double.NaN;

            if (strategyContexts != null)
            {
                foreach (var item in strategyContexts)
                {
                    // Null entries are skipped; each remaining comparison context is flagged so
                    // that the next redraw recomputes it.
                    if (item != null)
                        ctlPayoffTemplateGammaExposure.SetChanged(item, true, 835, 828);
                }
            }

            if (strategy != null)
                ctlPayoffTemplateGammaExposure.SetChanged(strategy, true, 753, 654);

            // The signal is set only after all flags are set, so the redraw sees every context as
            // changed.
            redrawSignal.Set();
        }

        private void ComputeXRange(ref double xMin, ref double xMax)
        {
            // The primary strategy is added even when null. The type pattern below rejects null
            // entries and payoffs that are not PayoffData, so these contribute nothing.
            var list = new List<StrategyContext>();
            list.Add(strategy);
            if (strategyContexts != null) list.AddRange(strategyContexts);

            // The incoming ref values are ignored. Starting at the opposite infinities lets the
            // first payoff set both bounds.
            xMin = double.PositiveInfinity;
            xMax = double.NegativeInfinity;

            foreach (var PayOffStrategy in list)
            {
                if (PayOffStrategy is StrategyContext _Strategy)
                {
                    if (_Strategy.Payoff is PayoffData data)
                    {
                        // For example, ranges of 90–110 and 80–105 merge to 80–110.
                        xMin = Math.Min(xMin, data.XMin);
                        xMax = Math.Max(xMax, data.XMax);
                    }
                }

            }

            // If no payoff contributed, xMin stays at positive infinity and xMax at negative
            // infinity, so xMin >= xMax selects the 0.05–1 fallback.
            if (!xMin.IsValidPrice() || !xMax.IsValidPrice() || xMin >= xMax)
            {
                xMin = 0.05;
                xMax = 1;
            }
        }

        #endregion
    }
}
