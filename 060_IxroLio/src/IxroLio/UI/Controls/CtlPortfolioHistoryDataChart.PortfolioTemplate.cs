/*
 * Copies a portfolio history-data settings object onto this chart. It sets the colours of the
 * background, legends, titles, axes, grids, custom labels, strip lines, crosshair and every named
 * series, along with three numeric fields. It then hands the same settings to infoPanel.
 * ApplyHistoryChartSettings reads the history-chart settings from portfolioData and passes them to
 * ApplyTemplateFromPortfolio.
 */
using IxroLio.UI.Controls.Parts;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using IxroLio.UI.Resources;
using IxroLio.UI.Forms.Portfolio;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataChart : AbstractPartControl
    {
        public void ApplyTemplateFromPortfolio(galdaLio.Portfolio.PortfolioViewHistoryDataSettings settings)
        {
            // A null settings object leaves every colour and field exactly as it was.
            if (settings == null)
                return;

            // equityColor must be set here, before the strip-line loops below read it, or they
            // would use the previous template's colour.
            equityColor = settings.ForegroundColor;
            axisColor = settings.DisabledColor;
            this.settings.seriesColor = settings.UnRealized;
            cashColor = settings.BackgroundTopColor;
            chart.ForeColor = settings.ForegroundColor;
            chart.BackColor = settings.BackgroundTopColor;

            // Assumes the chart has at least two legends and one title and chart area, since these
            // collections are indexed directly.
            chart.Legends[0].ForeColor = settings.ForegroundColor;
            chart.Legends[1].ForeColor = settings.ForegroundColor;

            // Every title is first faded to alpha 32 (about 12.5% of 255), then only the first
            // title is restored to the full foreground colour below.
            foreach (Title title in chart.Titles)
                title.ForeColor = Color.FromArgb(32, settings.ForegroundColor);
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

            chart.ChartAreas[0].AxisY.MajorGrid.LineColor = settings.GridColor;
            chart.ChartAreas[0].AxisY2.MajorGrid.LineColor = settings.GridColor;

            chart.ChartAreas[0].AxisY.TitleForeColor = settings.ForegroundColor;
            chart.ChartAreas[0].AxisY2.TitleForeColor = settings.ForegroundColor;


            // Custom labels on the X axis take the foreground colour.
            foreach (CustomLabel item in chart.ChartAreas[0].AxisX.CustomLabels)
            {
                if (item is CustomLabel)
                    (item as CustomLabel).ForeColor = settings.ForegroundColor;
            }
            
            // Strip lines on both Y axes are filled and bordered with equityColor, which at this
            // point equals settings.ForegroundColor.
            foreach (StripLine sl in chart.ChartAreas[0].AxisY.StripLines)
            {
                sl.BackColor = equityColor;
                sl.BorderColor = equityColor;
            }
            foreach (StripLine sl in chart.ChartAreas[0].AxisY2.StripLines)
            {
                sl.BackColor = equityColor;
                sl.BorderColor = equityColor;
            }

            // These two series take a direct Color before the border calls below also run for
            // them.
            secondarySeries.Color = settings.AtNow;
            tertiarySeries.Color = settings.UnRealized;

            crosshairStripLine.BackColor = settings.CrosshairColor;
            crosshairStripLine.BorderColor = settings.CrosshairColor;

            // These three assignments copy numeric settings into chart fields rather than colours,
            // so later calculations that read these fields use the template's values.
            rollingWindow = settings.StdDevPeriods;
            this.settings.lineWidth = settings.VolatilityPeriods;
            numStdDev = settings.NumStdDev;

            // Each series receives its own settings colour, so changing one template colour
            // affects only the matching series.
            ApplySeriesBorderColor(primarySeries, settings.AtNowPlusUnAccounted, 255);
            ApplySeriesBorderColor(this.settings.priceSeries, settings.AtNowPlusUnAccounted, 255);
            ApplySeriesBorderColor(secondarySeries, settings.AtNow, 255);
            ApplySeriesBorderColor(tertiarySeries, settings.UnRealized, 255);
            ApplySeriesBorderColor(QuaternarySeries, settings.Realized, 255);
            ApplySeriesBorderColor(this.settings.bidSeries, settings.Commitment, 255);
            ApplySeriesBorderColor(this.settings.askSeries, settings.ValueAtRisk, 255);
            ApplySeriesBorderColor(this.settings.volumeSeries, settings.MarkToMarket, 255);
            ApplySeriesBorderColor(deltaSeries, settings.DeltaColor, 255);
            ApplySeriesBorderColor(PositionSeriesA, settings.GammaColor, 255);
            ApplySeriesBorderColor(PositionSeriesB, settings.ThetaColor, 255);
            ApplySeriesBorderColor(vegaSeries, settings.VegaColor, 255);
            ApplySeriesBorderColor(rhoSeries, settings.RhoColor, 255);

            // The currency symbol is cleared before the template is applied to infoPanel.
            infoPanel.CurrencySymbol = string.Empty;
            // infoPanel receives the whole settings object, not just the colours applied above.
            infoPanel.ApplyTemplate(settings);
        }


        private void ApplyHistoryChartSettings()
        {
            // With no portfolio data, or no chart view settings on it, nothing is applied and the
            // current look stays.
            if (portfolioData == null)
                return;

            if (portfolioData.ChartsViewSettings == null)
                return;

            // HistoryChart is passed on as is; if it is null, ApplyTemplateFromPortfolio returns
            // without changes.
            var template = portfolioData.ChartsViewSettings.HistoryChart;
            ApplyTemplateFromPortfolio(template);
        }
    }
}
