/*
 * Applies a colour and period template from portfolio history-chart settings to this chart
 * control, covering its background, legends, titles, axes, grids, custom labels, strip lines,
 * series and info panel. ApplyTemplateFromEditor takes the settings from the current portfolio
 * data's view settings and passes them to ApplyTemplateFromPortfolio, stopping early at each null
 * along the way. Some colours are first stored in colorScheme and then read back when the strip
 * lines are recoloured, so those assignments must run before the strip-line loops.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;

namespace IxroLio.UI.Controls
{
    public partial class ctlPortfolioHistoryDataChart : AbstractPartControl
    {
        public void ApplyTemplateFromPortfolio(PortfolioViewHistoryDataSettings settings)
        {
            // Null settings leave the chart exactly as it was, with nothing partly applied.
            if (settings == null) return;
            colorScheme.StripLineColor = settings.ForegroundColor;
            colorScheme.TextColor = settings.ForegroundColor;
            colorScheme.AxisColor = settings.AxisColor;
            colorScheme.GridColor = settings.GridColor;
            chart.BackColor = settings.BackgroundColor;
            chart.BackSecondaryColor = settings.BackgroundBottomColor;
            // Indexing assumes the chart has at least two legends, at least one title and one
            // chart area; the chart collections throw on a missing index.
            chart.Legends[0].ForeColor = settings.ForegroundColor;
            chart.Legends[1].ForeColor = settings.ForegroundColor;
            // Every title is first faded to the foreground colour at alpha 32 of 255, about one
            // eighth opaque. The next line then restores the first title to the full colour, so
            // only it stands out.
            foreach (Title title in chart.Titles)
            {
                title.ForeColor = Color.FromArgb(32, settings.ForegroundColor);
            }
            chart.Titles[0].ForeColor = settings.ForegroundColor;
            chart.ChartAreas[0].AxisX.LineColor = settings.ForegroundColor;
            chart.ChartAreas[0].AxisX.LabelStyle.ForeColor = settings.ForegroundColor;
            chart.ChartAreas[0].AxisX.MajorTickMark.LineColor = settings.ForegroundColor;
            chart.ChartAreas[0].AxisY.LineColor = settings.ForegroundColor;
            chart.ChartAreas[0].AxisY.LabelStyle.ForeColor = settings.ForegroundColor;
            chart.ChartAreas[0].AxisY.MajorTickMark.LineColor = settings.ForegroundColor;
            chart.ChartAreas[0].AxisY2.LineColor = settings.ForegroundColor;
            chart.ChartAreas[0].AxisY2.LabelStyle.ForeColor = settings.ForegroundColor;
            chart.ChartAreas[0].AxisY2.MajorTickMark.LineColor = settings.ForegroundColor;
            chart.ChartAreas[0].AxisX.MajorGrid.LineColor = settings.GridColor;
            chart.ChartAreas[0].AxisY.MajorGrid.LineColor = settings.GridColor;
            chart.ChartAreas[0].AxisX.TitleForeColor = settings.ForegroundColor;
            chart.ChartAreas[0].AxisY2.TitleForeColor = settings.ForegroundColor;
            foreach (CustomLabel customLabel in chart.ChartAreas[0].AxisX.CustomLabels)
            {
                // Null entries in the custom label collection are skipped.
                if (customLabel == null) continue;
                customLabel.ForeColor = settings.ForegroundColor;
            }
            // These loops read colorScheme.StripLineColor, which was set to the foreground colour
            // at the start of this method, so that assignment has to stay above them.
            foreach (StripLine stripLine in chart.ChartAreas[0].AxisY.StripLines)
            {
                stripLine.BackColor = colorScheme.StripLineColor;
                stripLine.BorderColor = colorScheme.StripLineColor;
            }
            foreach (StripLine stripLine in chart.ChartAreas[0].AxisY2.StripLines)
            {
                stripLine.BackColor = colorScheme.StripLineColor;
                stripLine.BorderColor = colorScheme.StripLineColor;
            }
            atNowSeries.Color = settings.AtNow;
            thirdSeries.Color = settings.UnRealized;
            baselineStripLine.BackColor = settings.CrosshairColor;
            baselineStripLine.BorderColor = settings.CrosshairColor;
            // The template also carries non-colour values: the standard-deviation periods, the
            // volatility periods and the deviation count are copied into state here.
            colorScheme.StdDevPeriods = settings.StdDevPeriods;
            volatilityPeriods = settings.VolatilityPeriods;
            numStdDev = settings.NumStdDev;
            // The primary and secondary series share the same colour from the settings.
            SetBorderColor(primarySeries, settings.AtNowPlusUnAccounted, 255);
            SetBorderColor(secondarySeries, settings.AtNowPlusUnAccounted, 255);
            SetBorderColor(atNowSeries, settings.AtNow, 255);
            SetBorderColor(thirdSeries, settings.UnRealized, 255);
            SetBorderColor(benchmarkSeries, settings.Realized, 255);
            SetBorderColor(colorScheme.CommitmentSeries, settings.Commitment, 255);
            SetBorderColor(colorScheme.ValueAtRiskSeries, settings.ValueAtRisk, 255);
            SetBorderColor(colorScheme.MarkToMarketSeries, settings.MarkToMarket, 255);
            SetBorderColor(deltaSeries, settings.DeltaColor, 255);
            SetBorderColor(colorScheme.GammaSeries, settings.GammaColor, 255);
            SetBorderColor(colorScheme.ThetaSeries, settings.ThetaColor, 255);
            SetBorderColor(colorScheme.VegaSeries, settings.VegaColor, 255);
            SetBorderColor(rhoSeries, settings.RhoColor, 255);
            // The currency symbol is cleared before the info panel applies the same settings.
            infoPanel.CurrencySymbol = string.Empty;
            infoPanel.ApplyTemplate(settings);
        }

        private void ApplyTemplateFromEditor()
        {
            // If either the portfolio data or its view settings is null, the chart is left
            // unchanged. A null HistoryChart is caught by the null check in
            // ApplyTemplateFromPortfolio.
            if (portfolioData == null) return;
            var viewSettings = portfolioData.ViewSettings;
            if (viewSettings == null) return;
            var data = viewSettings.HistoryChart;
            ApplyTemplateFromPortfolio(data);
        }
    }
}
