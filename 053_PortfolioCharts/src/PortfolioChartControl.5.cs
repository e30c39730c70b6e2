/*
 * Restyles the chart from the exposure view settings. The foreground colour goes to axis lines,
 * labels, tick marks, legend and titles, and the grid colour goes to the major grids. Each colour
 * and transparency pair then fills a group of series. Series are styled in pairs, where the second
 * of each pair copies the colours just computed for the first, so the first must be set before its
 * partner.
 */
using galdaLio;
using galdaLio.Portfolio;
using IxroLio.UI;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl : AbstractPartControl
    {
        public void ApplyExposureChartStyles()
        {
            // A missing link anywhere in the chain exits without changes, leaving the current
            // styling in place.
            if (colorTheme.Data == null)
                return;

            if (colorTheme.Data.PortfolioData == null)
                return;

            // Any other view settings type is ignored, so the chart keeps its existing colours.
            if (colorTheme.Data.PortfolioData.ViewSettings is PortfolioViewExposureSettings)
            {
                var settings = (PortfolioViewExposureSettings) colorTheme.Data.PortfolioData.ViewSettings;

                // accentColor is stored here because the series labels, custom labels and titles
                // below all read it, so this assignment must come before them.
                accentColor = settings.ForegroundColor;
                colorTheme.TextColor = settings.ForegroundColor;

                chart.BackColor = settings.BackgroundTopColor;
                chart.BackSecondaryColor = settings.BackgroundBottomColor;

                chart.Legends[0].ForeColor = settings.ForegroundColor;
                chart.Titles[0].ForeColor = settings.ForegroundColor;

                // The chart must have at least two chart areas, one legend and two titles; the
                // indexers throw on fewer.
                var a = chart.ChartAreas[0];
                var b = chart.ChartAreas[1];

                a.AxisX.LineColor = settings.ForegroundColor;
                a.AxisX.LabelStyle.ForeColor = settings.ForegroundColor;
                a.AxisX.MajorTickMark.LineColor = settings.ForegroundColor;

                b.AxisX.LineColor = settings.ForegroundColor;
                b.AxisX.LabelStyle.ForeColor = settings.ForegroundColor;
                b.AxisX.MajorTickMark.LineColor = settings.ForegroundColor;

                // The first area uses the primary Y axis and the second uses the secondary one
                // (AxisY2), so each area's Y axis gets the same styling.
                a.AxisY.LineColor = settings.ForegroundColor;
                a.AxisY.LabelStyle.ForeColor = settings.ForegroundColor;
                a.AxisY.MajorTickMark.LineColor = settings.ForegroundColor;
                a.AxisY.TitleForeColor = settings.ForegroundColor;

                b.AxisY2.LineColor = settings.ForegroundColor;
                b.AxisY2.LabelStyle.ForeColor = settings.ForegroundColor;
                b.AxisY2.MajorTickMark.LineColor = settings.ForegroundColor;

                a.AxisX.MajorGrid.LineColor = settings.GridColor;
                a.AxisY.MajorGrid.LineColor = settings.GridColor;
                b.AxisX.MajorGrid.LineColor = settings.GridColor;
                b.AxisY2.MajorGrid.LineColor = settings.GridColor;

                primarySeries.BorderColor = settings.IncomeColor;
                // FromArgb(alpha, color) keeps the RGB of IncomeColor and replaces only its alpha.
                // For example, 255 is opaque and 128 is about half opaque, and values outside 0 to
                // 255 throw ArgumentException.
                primarySeries.Color = Color.FromArgb(settings.IncomeTransparency, settings.IncomeColor);

                SeriesVolume.BorderColor = primarySeries.BorderColor;
                SeriesVolume.Color = primarySeries.Color;

                SeriesPuts.BorderColor = settings.OutcomeColorCall;
                SeriesPuts.Color = Color.FromArgb(settings.OutcomeCallTransparency, settings.OutcomeColorCall);

                SeriesStrikeMarker.BorderColor = SeriesPuts.BorderColor;
                SeriesStrikeMarker.Color = SeriesPuts.Color;

                SeriesNetPremium.BorderColor = settings.OutcomeColorPut;
                SeriesNetPremium.Color = Color.FromArgb(settings.OutcomePutTransparency, settings.OutcomeColorPut);

                colorTheme.PutSeries.BorderColor = SeriesNetPremium.BorderColor;
                colorTheme.PutSeries.Color = SeriesNetPremium.Color;

                ChartSeries.BorderColor = settings.RiskColor;
                ChartSeries.Color = Color.FromArgb(settings.RiskTransparency, settings.RiskColor);

                SeriesExpiryLine.BorderColor = ChartSeries.BorderColor;
                SeriesExpiryLine.Color = ChartSeries.Color;

                primarySeries.LabelForeColor = accentColor;
                SeriesPuts.LabelForeColor = accentColor;

                SeriesNetPremium.LabelForeColor = accentColor;
                SeriesVolume.LabelForeColor = accentColor;

                SeriesStrikeMarker.LabelForeColor = accentColor;
                colorTheme.PutSeries.LabelForeColor = accentColor;

                ChartSeries.LabelForeColor = accentColor;
                SeriesExpiryLine.LabelForeColor = accentColor;

                // Only custom labels are recoloured here, because the ordinary axis labels already
                // took the foreground colour.
                foreach (var l in chart.ChartAreas[0].AxisX.CustomLabels)
                {
                    if (l is CustomLabel)
                        ((CustomLabel) l).ForeColor = accentColor;
                }

                foreach (var l in chart.ChartAreas[1].AxisX.CustomLabels)
                {
                    if (l is CustomLabel)
                        ((CustomLabel) l).ForeColor = accentColor;
                }

                // This sets every title, including the second one, to the accent colour.
                foreach (var t in chart.Titles)
                {
                    if (t is Title)
                        ((Title) t).ForeColor = accentColor;
                }

                // This must come after the loop, which would otherwise overwrite it. The second
                // title keeps the accent RGB at alpha 32, which is 32/255, or about 13% opacity.
                chart.Titles[1].ForeColor = Color.FromArgb(32, accentColor);
            }
        }
    }
}
