/*
 * Applies the colors in the strategy's history data settings to the history chart: its legends,
 * titles, the X, Y and secondary Y axes of the first chart area, strip lines, crosshair and series
 * borders. It then gives the info panel a currency symbol and the same settings. The equity, axis
 * and cash colors are stored in fields, and the positive color is stored in settings. If there is
 * no strategy or no settings, nothing is changed.
 */
using System.Drawing;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using IxroLio.UI.Forms;
using IxroLio.UI.Resources;
using Nevron.GraphicsCore;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataChart : AbstractPartControl
    {
        private void ConfigureHistoryChart()
        {
            var template = strategy?.Settings?.HistoryDataSettings;
            // A missing template returns before any assignment, so the chart keeps its earlier
            // colors and the info panel's currency symbol and template are not updated either.
            if (template == null)
                return;

            equityColor = template.ForegroundColor;
            axisColor = template.DisabledColor;
            settings.PositiveColor = template.PositiveColor;
            cashColor = template.BackgroundTopColor;
            chart.ForeColor = template.ForegroundColor;
            chart.BackColor = template.BackgroundTopColor;

            // The legends are indexed directly, so the chart must already hold at least two
            // legends or this line throws.
            chart.Legends[0].ForeColor = template.ForegroundColor;
            chart.Legends[1].ForeColor = template.ForegroundColor;

            // Every title first gets the foreground color at alpha 32 of 255 (about 13% opacity).
            // The next line then restores the first title to full color. Swapping the two steps
            // would fade the first title as well.
            foreach (var title in chart.Titles)
                title.ForeColor = Color.FromArgb(32, template.ForegroundColor);
            chart.Titles[0].ForeColor = template.ForegroundColor;

            chart.ChartAreas[0].AxisX.LineColor = template.ForegroundColor;
            chart.ChartAreas[0].AxisX.LabelStyle.ForeColor = template.ForegroundColor;
            chart.ChartAreas[0].AxisX.MajorGrid.LineColor = template.ForegroundColor;

            chart.ChartAreas[0].AxisY.LineColor = template.ForegroundColor;
            chart.ChartAreas[0].AxisY.LabelStyle.ForeColor = template.ForegroundColor;
            chart.ChartAreas[0].AxisY.MajorGrid.LineColor = template.ForegroundColor;

            chart.ChartAreas[0].AxisY2.LineColor = template.ForegroundColor;
            chart.ChartAreas[0].AxisY2.LabelStyle.ForeColor = template.ForegroundColor;
            chart.ChartAreas[0].AxisY2.MajorGrid.LineColor = template.ForegroundColor;

            // Minor grids use the separate grid color, while the major grids above use the
            // foreground color.
            chart.ChartAreas[0].AxisY.MinorGrid.LineColor = template.GridColor;
            chart.ChartAreas[0].AxisY2.MinorGrid.LineColor = template.GridColor;

            chart.ChartAreas[0].AxisY.TitleForeColor = template.ForegroundColor;
            chart.ChartAreas[0].AxisY2.TitleForeColor = template.ForegroundColor;

            foreach (var label in chart.ChartAreas[0].AxisX.CustomLabels)
                label.ForeColor = template.ForegroundColor;

            // equityColor was set from ForegroundColor above, so the strip lines on both Y axes
            // match the foreground.
            foreach (var stripLine in chart.ChartAreas[0].AxisY.StripLines)
            {
                stripLine.BackColor = equityColor;
                stripLine.BorderColor = equityColor;
            }
            foreach (var stripLine in chart.ChartAreas[0].AxisY2.StripLines)
            {
                stripLine.BackColor = equityColor;
                stripLine.BorderColor = equityColor;
            }

            // These two series get a fill color here and the same color again as their border
            // below.
            secondarySeries.Color = template.AtNow;
            tertiarySeries.Color = template.UnRealized;

            crosshairStripLine.BackColor = template.CrosshairColor;
            crosshairStripLine.BorderColor = template.CrosshairColor;

            // The primary and price series share one border color. Each call passes 255 as its
            // last argument.
            ApplySeriesBorderColor(primarySeries, template.AtNowPlusUnAccounted, 255);
            ApplySeriesBorderColor(settings.priceSeries, template.AtNowPlusUnAccounted, 255);
            ApplySeriesBorderColor(secondarySeries, template.AtNow, 255);
            ApplySeriesBorderColor(tertiarySeries, template.UnRealized, 255);
            ApplySeriesBorderColor(QuaternarySeries, template.Realized, 255);
            ApplySeriesBorderColor(settings.bidSeries, template.Commitment, 255);
            ApplySeriesBorderColor(settings.askSeries, template.ValueAtRisk, 255);
            ApplySeriesBorderColor(settings.volumeSeries, template.MarkToMarket, 255);
            ApplySeriesBorderColor(deltaSeries, template.DeltaColor, 255);
            ApplySeriesBorderColor(PositionSeriesA, template.GammaColor, 255);
            ApplySeriesBorderColor(PositionSeriesB, template.ThetaColor, 255);
            ApplySeriesBorderColor(vegaSeries, template.VegaColor, 255);
            ApplySeriesBorderColor(rhoSeries, template.RhoColor, 255);

            // The symbol starts empty, takes the strategy's own symbol, and is replaced by the
            // exchange info symbol when that info exists.
            string currencySymbol = string.Empty;
            if (strategy != null)
            {
                currencySymbol = strategy.CurrencySymbol;
                if (strategy.MonetaryExchangeInfo != null)
                    currencySymbol = strategy.MonetaryExchangeInfo.CurrencySymbol;
            }
            infoPanel.CurrencySymbol = currencySymbol;
            infoPanel.ApplyTemplate(template);
        }
    }
}
