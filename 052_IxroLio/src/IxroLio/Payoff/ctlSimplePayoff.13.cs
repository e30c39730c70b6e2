/*
 * Applies the strategy's payoff chart template to the chart and its info bar, and resets the
 * horizontal zoom. Chart-wide settings first go through frmComparisonPayoffSettings.ApplyTemplate.
 * After that, each series, strip line, title and label takes its colour from the same template,
 * and the info bar captions and tooltips switch between two modes. A private helper gives a series
 * one colour for its line, marker and fill. Resetting the X zoom clears the stored zoom bounds,
 * asks the strategy to reset its payoff range, and then signals refreshEvent and records a request
 * for this control in refreshRequests.
 */
using zalneBex;
using galdaLio;
using beeUI;
using IxroLio.Payoff.Controls;
using IxroLio.Tools;
using IxroLio.UI;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Payoff.Resources;

namespace IxroLio.Payoff
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        public void ApplyTemplate()
        {
            // With no strategy, or a strategy without a template, the method returns at once and
            // the chart keeps its current styling.
            if (this.strategy == null)
            {
                return;
            }
            if (this.strategy.PayoffTemplate == null)
            {
                return;
            }
            // The shared settings run before the specific colours below, so any property both of
            // them set ends up with the value assigned in this method.
            frmComparisonPayoffSettings.ApplyTemplate(this.strategy.PayoffTemplate, this.chartPayoff);
            // This indexing needs at least one chart area and at least one X-axis strip line, or
            // it throws.
            this.chartPayoff.ChartAreas[0].AxisX.StripLines[0].BackColor = this.strategy.PayoffTemplate.UnderlyingPriceColor;
            this.chartPayoff.ChartAreas[0].AxisX.StripLines[0].BorderColor = this.strategy.PayoffTemplate.UnderlyingPriceColor;
            this.chartPayoff.ChartAreas[0].CursorX.LineColor = this.strategy.PayoffTemplate.CursorLinesColor;
            this.chartPayoff.ChartAreas[0].CursorY.LineColor = this.strategy.PayoffTemplate.CursorLinesColor;

            SetSeriesColor(this.seriesMontecarlo, this.strategy.PayoffTemplate.MontecarloColor);
            // This keeps the template's RGB but sets alpha to 32 of 255, about 12.5% opacity. Only
            // the fill Color changes, so the border and marker stay at the full template colour.
            this.seriesMontecarlo.Color = Color.FromArgb(32, this.seriesMontecarlo.Color);
            SetSeriesColor(this.seriesExpiration, this.strategy.PayoffTemplate.ExpirationColor);
            SetSeriesColor(this.seriesToday, this.strategy.PayoffTemplate.TodayColor);
            SetSeriesColor(this.seriesAnalysisDate, this.strategy.PayoffTemplate.AnalysisDateColor);
            SetSeriesColor(this.seriesBreakEven, this.strategy.PayoffTemplate.BreakEvenColor);
            SetSeriesColor(this.seriesGreek, this.strategy.PayoffTemplate.GreekColor);
            SetSeriesColor(this.seriesProfit, this.strategy.PayoffTemplate.ProfitColor);
            SetSeriesColor(this.seriesLoss, this.strategy.PayoffTemplate.LossColor);
            SetSeriesColor(this.seriesAdjustment, this.strategy.PayoffTemplate.AdjustmentColor);
            SetSeriesColor(this.seriesTarget, this.strategy.PayoffTemplate.TargetColor);
            SetSeriesColor(this.seriesOpenInterest, this.strategy.PayoffTemplate.OpenInterestColor);

            if (this.strategy.PayoffTemplate.ShowCurrencyInAxisTitle)
            {
                string currency = this.strategy.Currency;
                // The currency goes into the format twice, upper-cased as argument 0 and unchanged
                // as argument 2, with the unit text as argument 1. For example, "eur" supplies
                // both "EUR" and "eur".
                this.chartPayoff.ChartAreas[0].AxisY.Title = string.Format(Resources.ctlSimplePayoff.AxisTitleFormat, currency.ToUpper(), Resources.ctlSimplePayoff.AxisTitleUnit, currency);
            }
            else
            {
                this.chartPayoff.ChartAreas[0].AxisY.Title = string.Empty;
            }
            // Titles 1 and 4 take the watermark colour at alpha 32, and title 3 takes the
            // foreground colour. The Titles collection must hold at least five entries.
            this.chartPayoff.Titles[1].ForeColor = Color.FromArgb(32, this.strategy.PayoffTemplate.WatermarkColor);
            this.chartPayoff.Titles[3].ForeColor = this.strategy.PayoffTemplate.ForegroundColor;
            this.chartPayoff.Titles[4].ForeColor = Color.FromArgb(32, this.strategy.PayoffTemplate.WatermarkColor);

            // Each strip line gets the same colour for its fill and its border, so the pairs below
            // draw as one solid colour.
            this.stripLineStdDevLow.BackColor = this.strategy.PayoffTemplate.StandardDeviationColor;
            this.stripLineStdDevLow.BorderColor = this.strategy.PayoffTemplate.StandardDeviationColor;
            this.stripLineStdDevHigh.BackColor = this.strategy.PayoffTemplate.StandardDeviationColor;
            this.stripLineStdDevHigh.BorderColor = this.strategy.PayoffTemplate.StandardDeviationColor;
            this.stripLineBreakEven.BackColor = this.strategy.PayoffTemplate.BreakEvenColor;
            this.stripLineBreakEven.BorderColor = this.strategy.PayoffTemplate.BreakEvenColor;
            this.stripLineAnalysisPrice.BackColor = this.strategy.PayoffTemplate.AnalysisPriceColor;
            this.stripLineAnalysisPrice.BorderColor = this.strategy.PayoffTemplate.AnalysisPriceColor;

            this.stripLineMontecarloLow.BackColor = this.strategy.PayoffTemplate.MontecarloColor;
            this.stripLineMontecarloLow.BorderColor = this.strategy.PayoffTemplate.MontecarloColor;
            this.stripLineMontecarloHigh.BackColor = this.strategy.PayoffTemplate.MontecarloColor;
            this.stripLineMontecarloHigh.BorderColor = this.strategy.PayoffTemplate.MontecarloColor;
            this.stripLineUnderlyingExcursionLow.BackColor = this.strategy.PayoffTemplate.UnderlyingExcursionColor;
            this.stripLineUnderlyingExcursionLow.BorderColor = this.strategy.PayoffTemplate.UnderlyingExcursionColor;
            this.stripLineUnderlyingExcursionHigh.BackColor = this.strategy.PayoffTemplate.UnderlyingExcursionColor;
            this.stripLineUnderlyingExcursionHigh.BorderColor = this.strategy.PayoffTemplate.UnderlyingExcursionColor;
            this.stripLineCursor.BackColor = this.strategy.PayoffTemplate.CursorLinesColor;
            this.stripLineCursor.BorderColor = this.strategy.PayoffTemplate.CursorLinesColor;
            this.stripLineTheoreticalExcursionLow.BackColor = this.strategy.PayoffTemplate.TheoreticalExcursionLineColor;
            this.stripLineTheoreticalExcursionLow.BorderColor = this.strategy.PayoffTemplate.TheoreticalExcursionLineColor;
            this.stripLineTheoreticalExcursionHigh.BackColor = this.strategy.PayoffTemplate.TheoreticalExcursionLineColor;
            this.stripLineTheoreticalExcursionHigh.BorderColor = this.strategy.PayoffTemplate.TheoreticalExcursionLineColor;

            // The info bar panel uses the template's bottom background colour, and its labels use
            // the foreground colour.
            this.panelInfoBar.BackColor = this.strategy.PayoffTemplate.BackgroundColorBottom;
            this.labelDate.ForeColor = this.strategy.PayoffTemplate.ForegroundColor;
            this.labelUnderlying.ForeColor = this.strategy.PayoffTemplate.ForegroundColor;
            this.labelLeftCaption.ForeColor = this.strategy.PayoffTemplate.ForegroundColor;
            this.labelRightCaption.ForeColor = this.strategy.PayoffTemplate.ForegroundColor;
            this.labelGreek.ForeColor = this.strategy.PayoffTemplate.ForegroundColor;
            this.HasInfoBar = this.strategy.PayoffTemplate.ShowInfoBar;
            // The date selector may be absent; the fixed analysis date is only pushed when it
            // exists.
            if (this.analysisDateSelector != null)
            {
                this.analysisDateSelector.SetFixedDate(this.strategy.PayoffTemplate.FixedAnalysisDate);
            }
            // Only the selected greek is stored here, and this method draws nothing from it.
            this.selectedGreek = this.strategy.PayoffTemplate.SelectedGreek;
            this.crosshair.BackgroundColor = this.strategy.PayoffTemplate.CrosshairBackground;

            // Only the Standard mode uses the max profit and max loss tooltips from
            // StrategyContext. Any other InfoBarData value takes the alternate captions and
            // tooltips from the resources.
            if (this.strategy.PayoffTemplate.InfoBarDataSelection == PayoffChartTemplate.InfoBarData.Standard)
            {
                this.labelLeftCaption.Text = Resources.ctlSimplePayoff.LeftCaptionStandard;
                this.labelRightCaption.Text = Resources.ctlSimplePayoff.RightCaptionStandard;
                this.toolTip.SetToolTip(this.labelLeftCaption, StrategyContext.PropertiesTooltips[StrategyContext.Properties.MaxProfit]);
                this.toolTip.SetToolTip(this.labelRightCaption, StrategyContext.PropertiesTooltips[StrategyContext.Properties.MaxLoss]);
                this.toolTip.SetToolTip(this.labelLeftValue, StrategyContext.PropertiesTooltips[StrategyContext.Properties.MaxProfit]);
                this.toolTip.SetToolTip(this.labelRightValue, StrategyContext.PropertiesTooltips[StrategyContext.Properties.MaxLoss]);
            }
            else
            {
                this.labelLeftCaption.Text = Resources.ctlSimplePayoff.LeftCaptionAlternate;
                this.labelRightCaption.Text = Resources.ctlSimplePayoff.RightCaptionAlternate;
                this.toolTip.SetToolTip(this.labelLeftCaption, Resources.ctlSimplePayoff.LeftTooltipAlternate);
                this.toolTip.SetToolTip(this.labelRightCaption, Resources.ctlSimplePayoff.RightTooltipAlternate);
                this.toolTip.SetToolTip(this.labelLeftValue, Resources.ctlSimplePayoff.LeftTooltipAlternate);
                this.toolTip.SetToolTip(this.labelRightValue, Resources.ctlSimplePayoff.RightTooltipAlternate);
            }
            // Both value labels are cleared, so no number from the previous mode is left under the
            // new captions.
            this.labelLeftValue.Text = (this.labelRightValue.Text = string.Empty);
        }

        /// <summary>
        /// Gives a series one colour for its border, marker and fill. A null series is ignored.
        /// </summary>
        private static void SetSeriesColor(Series series, Color color)
        {
            if (series == null)
                return;
            series.BorderColor = color;
            series.MarkerColor = color;
            series.Color = color;
        }

        /// <summary>
        /// Reset the zoom X
        /// </summary>
        public void ResetXZoom()
        {
            // NaN marks "no zoom bound". The bounds are cleared even when no strategy is set, and
            // only then does the method return.
            this.zoomMinX = (this.zoomMaxX = double.NaN);
            if (this.strategy == null)
                return;
            this.strategy.ResetPayoffRange(true);
            // The event is signalled only after the payoff range reset, so whatever responds to it
            // sees the reset range.
            this.refreshEvent.Set();
            // The request count for this control becomes 1 whether or not an entry exists, so
            // repeated resets never raise it above 1.
            this.refreshRequests.AddOrUpdate(this, 1, (ctlSimplePayoff _, int val) => 1);
        }
    }
}
