/*
 * Recolours the portfolio chart control from the hedge history colour settings held in the shared
 * chart state's portfolio data. ApplyHedgeHistoryStyle walks from chartState.PortfolioData through
 * its ViewSettings to the HedgeHistory settings, and it stops without changing anything if any of
 * those links is missing. It then pushes the foreground, background, grid, crosshair and series
 * colours onto the panel, the chart, the three axes of its first chart area, the series and the
 * text labels. Some targets are fields of this control and others live on chartState, so both must
 * be set up before the call.
 */
using galdaLio;
using galdaLio.Portfolio;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : IxroLio.UI.AbstractPartControl
    {

        #region Colors

        /// <summary>
        /// Applies the colours of the hedge history view settings
        /// </summary>
        public void ApplyHedgeHistoryStyle()
        {
            // Each of the three guards returns before the first assignment, so a missing link
            // leaves every colour as it was rather than half-applied.
            if (chartState.PortfolioData == null)
            {
                return;
            }
            PortfolioViewSettings portfolioViewDataSettings = chartState.PortfolioData.ViewSettings;
            if (portfolioViewDataSettings == null)
            {
                return;
            }
            // The as cast yields null when HedgeHistory holds some other settings type, and the
            // next guard treats that like a missing setting.
            PortfolioViewHedgeHistoryDataSettings portfolioViewHistorySettings = portfolioViewDataSettings.HedgeHistory as PortfolioViewHedgeHistoryDataSettings;
            if (portfolioViewHistorySettings == null)
            {
                return;
            }

            // Both accent fields take the same foreground colour in this style.
            accentColor = portfolioViewHistorySettings.ForegroundColor;
            accentColor2 = portfolioViewHistorySettings.ForegroundColor;
            chartState.PositiveColor = portfolioViewHistorySettings.PositiveColor;
            chartState.NegativeColor = portfolioViewHistorySettings.NegativeColor;

            // The panel and the chart share the background colour, while the separator panel takes
            // the foreground colour instead.
            chartPanel.BackColor = portfolioViewHistorySettings.BackgroundColor;
            chartState.SeparatorPanel.BackColor = portfolioViewHistorySettings.ForegroundColor;

            chartState.Chart.BackColor = portfolioViewHistorySettings.BackgroundColor;
            chartState.Chart.BackSecondaryColor = portfolioViewHistorySettings.ForegroundColor;
            // Only the first legend, chart area and strip line are styled, and each index needs
            // the chart to already hold that element, or the collection indexer throws.
            chartState.Chart.Legends[0].ForeColor = portfolioViewHistorySettings.ForegroundColor;

            // Every title gets the foreground colour with alpha 32 of 255 (about 12.5% opacity)
            // and its RGB kept, so a white foreground becomes ARGB (32, 255, 255, 255). The next
            // line then restores full opacity for the first title only, so this loop must run
            // before it.
            foreach (Title t in chartState.Chart.Titles)
            {
                t.ForeColor = Color.FromArgb(32, portfolioViewHistorySettings.ForegroundColor);
            }
            chartState.Chart.Titles[0].ForeColor = portfolioViewHistorySettings.ForegroundColor;

            chartState.Chart.ChartAreas[0].AxisX.LineColor = portfolioViewHistorySettings.ForegroundColor;
            chartState.Chart.ChartAreas[0].AxisX.LabelStyle.ForeColor = portfolioViewHistorySettings.ForegroundColor;
            chartState.Chart.ChartAreas[0].AxisX.MajorTickMark.LineColor = portfolioViewHistorySettings.ForegroundColor;
            // Axis lines, labels and tick marks use the foreground colour, while major grid lines
            // use the separate grid colour, and the same split repeats for Y and Y2.
            chartState.Chart.ChartAreas[0].AxisX.MajorGrid.LineColor = portfolioViewHistorySettings.GridColor;

            chartState.Chart.ChartAreas[0].AxisY.LineColor = portfolioViewHistorySettings.ForegroundColor;
            chartState.Chart.ChartAreas[0].AxisY.LabelStyle.ForeColor = portfolioViewHistorySettings.ForegroundColor;
            chartState.Chart.ChartAreas[0].AxisY.MajorTickMark.LineColor = portfolioViewHistorySettings.ForegroundColor;
            chartState.Chart.ChartAreas[0].AxisY.MajorGrid.LineColor = portfolioViewHistorySettings.GridColor;
            chartState.Chart.ChartAreas[0].AxisY.TitleForeColor = portfolioViewHistorySettings.ForegroundColor;

            chartState.Chart.ChartAreas[0].AxisY2.LineColor = portfolioViewHistorySettings.ForegroundColor;
            chartState.Chart.ChartAreas[0].AxisY2.LabelStyle.ForeColor = portfolioViewHistorySettings.ForegroundColor;
            chartState.Chart.ChartAreas[0].AxisY2.MajorTickMark.LineColor = portfolioViewHistorySettings.ForegroundColor;
            chartState.Chart.ChartAreas[0].AxisY2.MajorGrid.LineColor = portfolioViewHistorySettings.GridColor;
            chartState.Chart.ChartAreas[0].AxisY2.TitleForeColor = portfolioViewHistorySettings.ForegroundColor;
            // The first Y2 strip line takes the foreground colour for both its fill and its
            // border.
            chartState.Chart.ChartAreas[0].AxisY2.StripLines[0].BackColor = portfolioViewHistorySettings.ForegroundColor;
            chartState.Chart.ChartAreas[0].AxisY2.StripLines[0].BorderColor = portfolioViewHistorySettings.ForegroundColor;

            foreach (CustomLabel cstLabel in chartState.Chart.ChartAreas[0].AxisX.CustomLabels)
            {
                if (!(cstLabel is CustomLabel))
                {
                    continue;
                }
                cstLabel.ForeColor = portfolioViewHistorySettings.ForegroundColor;
            }

            // Each series gets the same border and fill colour, so it draws in a single colour,
            // and both unrealized series share one colour.
            chartState.UnrealizedSeries.BorderColor = portfolioViewHistorySettings.UnRealized;
            chartState.UnrealizedSeries.Color = portfolioViewHistorySettings.UnRealized;

            chartState.UnrealizedSeries2.BorderColor = portfolioViewHistorySettings.UnRealized;
            chartState.UnrealizedSeries2.Color = portfolioViewHistorySettings.UnRealized;

            chartState.MarkToMarketSeries.BorderColor = portfolioViewHistorySettings.MarkToMarket;
            chartState.MarkToMarketSeries.Color = portfolioViewHistorySettings.MarkToMarket;

            // primarySeries takes the same colour as MarkToMarketSeries, and benchmarkSeries the
            // same as AtNowSeries, so each pair draws alike.
            primarySeries.BorderColor = portfolioViewHistorySettings.MarkToMarket;
            primarySeries.Color = portfolioViewHistorySettings.MarkToMarket;

            benchmarkSeries.BorderColor = portfolioViewHistorySettings.AtNow;
            benchmarkSeries.Color = portfolioViewHistorySettings.AtNow;

            chartState.AtNowSeries.BorderColor = portfolioViewHistorySettings.AtNow;
            chartState.AtNowSeries.Color = portfolioViewHistorySettings.AtNow;

            // The cursor strip line uses the crosshair colour for both fill and border.
            cursorStripLine.BackColor = portfolioViewHistorySettings.CrosshairColor;
            cursorStripLine.BorderColor = portfolioViewHistorySettings.CrosshairColor;

            // Every text label, whether on this control or on chartState, takes the plain
            // foreground colour with no alpha applied.
            titleLabel.ForeColor = portfolioViewHistorySettings.ForegroundColor;
            headerLabel.ForeColor = portfolioViewHistorySettings.ForegroundColor;
            chartState.CaptionLabel.ForeColor = portfolioViewHistorySettings.ForegroundColor;
            valueLabel.ForeColor = portfolioViewHistorySettings.ForegroundColor;
            chartState.DetailLabel.ForeColor = portfolioViewHistorySettings.ForegroundColor;
            chartState.StatusLabel.ForeColor = portfolioViewHistorySettings.ForegroundColor;
            headerLabel2.ForeColor = portfolioViewHistorySettings.ForegroundColor;
            noteLabel.ForeColor = portfolioViewHistorySettings.ForegroundColor;
            captionLabel2.ForeColor = portfolioViewHistorySettings.ForegroundColor;
            chartState.FooterLabel.ForeColor = portfolioViewHistorySettings.ForegroundColor;
            chartState.LegendLabel.ForeColor = portfolioViewHistorySettings.ForegroundColor;
        }
        #endregion
    }
}
