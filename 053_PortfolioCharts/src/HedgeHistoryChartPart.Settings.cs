/*
 * Recolors the hedge history chart and the shared chartControls from the portfolio's hedge history
 * view settings. ApplyHedgeSettings first resolves those settings through nested lookups and stops
 * without changing anything if the portfolio or a lookup result is null. It then pushes the
 * foreground, grid, crosshair and series colors onto the chart's titles, axes, series and labels.
 * Each call overwrites the colors left by the previous one.
 */
using System.Drawing;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Portfolio;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.Payoff;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class HedgeHistoryChartPart : AbstractPartControl
    {
        public void ApplyHedgeSettings()
        {
            if (chartControls.Portfolio == null) return;
            // If the charts view settings lookup returns null, the method ends here, before the
            // hedge history settings are requested.
            if (PortfolioSettingsForm.GetChartsViewSettings<PortfolioData>(chartControls.Portfolio, 'K', 15) == null) return;
            PortfolioViewHedgeHistoryDataSettings settings = RenameOptions.GetHedgeHistorySettings<PortfolioViewSettings>(
                PortfolioSettingsForm.GetChartsViewSettings<PortfolioData>(chartControls.Portfolio, '\u00E1', 165), '\u009C', 180);
            // Null settings leave every color as it was, because nothing has been assigned yet at
            // this point.
            if (settings == null) return;

            chartControls.PrimaryColor = settings.ForegroundColor;
            chartControls.SecondaryColor = PortfolioViewSettingsPanel.GetHedgeHistoryColor(settings, 950, '\u03E4');
            chartControls.AxisColor = PortfolioViewSettingsPanel.GetHedgeHistoryColor(settings, 125, '.');
            chartControls.GridColor = ControlExtensions.GetChartBackColor(settings, 427, 477);

            chartControls.LegendPanel.BackColor = GetHedgeBackgroundColor(settings, 508, '\u01AC');
            chartControls.ChartPanel.BackColor = ControlExtensions.GetChartBackColor(settings, 1008, 903);
            chart.BackColor = GetHedgeBackgroundColor(settings, 36, 't');
            HistogramSettingsControl.ApplyChartValue(chart, ControlExtensions.GetChartBackColor(settings, 335, 312), 743, 759);
            chart.Legends[0].ForeColor = settings.ForegroundColor;

            // Every title is first dimmed to alpha 32 of 255, about 13% opacity, and then the
            // first title is set back to full opacity. Swapping the loop and the next line would
            // leave the main title faded too.
            foreach (Title title in chart.Titles)
                title.ForeColor = Color.FromArgb(32, settings.ForegroundColor);
            chart.Titles[0].ForeColor = settings.ForegroundColor;

            // The first chart area, legend and title are reached by index, so the chart must have
            // at least one of each. The Y2 axis must also have at least one strip line.
            ChartArea area = chart.ChartAreas[0];
            area.AxisX.LineColor = settings.ForegroundColor;
            area.AxisX.LabelStyle.ForeColor = settings.ForegroundColor;
            area.AxisX.MajorTickMark.LineColor = settings.ForegroundColor;
            area.AxisX.MajorGrid.LineColor = settings.GridColor;

            area.AxisY.LineColor = settings.ForegroundColor;
            area.AxisY.LabelStyle.ForeColor = settings.ForegroundColor;
            area.AxisY.MajorTickMark.LineColor = settings.ForegroundColor;
            area.AxisY.MajorGrid.LineColor = settings.GridColor;
            area.AxisY.TitleForeColor = settings.ForegroundColor;

            area.AxisY2.LineColor = settings.ForegroundColor;
            area.AxisY2.LabelStyle.ForeColor = settings.ForegroundColor;
            area.AxisY2.MajorTickMark.LineColor = settings.ForegroundColor;
            area.AxisY2.MajorGrid.LineColor = settings.GridColor;
            area.AxisY2.TitleForeColor = settings.ForegroundColor;
            // The strip line's fill and border both take the foreground color, so it draws as a
            // single solid band.
            area.AxisY2.StripLines[0].BackColor = settings.ForegroundColor;
            area.AxisY2.StripLines[0].BorderColor = settings.ForegroundColor;

            // Null entries in the custom label collection are skipped rather than dereferenced.
            foreach (var label in area.AxisX.CustomLabels) if (label != null) label.ForeColor = settings.ForegroundColor;

            // Series are colored in pairs that share one setting: UnRealized for benchmark and
            // volume, MarkToMarket for primary and price, and AtNow for secondary and moving
            // average. Border and fill get the same color, so each series draws in one color.
            chartControls.BenchmarkSeries.BorderColor = settings.UnRealized;
            chartControls.BenchmarkSeries.Color = settings.UnRealized;
            chartControls.VolumeSeries.BorderColor = settings.UnRealized;
            chartControls.VolumeSeries.Color = settings.UnRealized;

            primarySeries.BorderColor = settings.MarkToMarket;
            primarySeries.Color = settings.MarkToMarket;
            chartControls.PriceSeries.BorderColor = settings.MarkToMarket;
            chartControls.PriceSeries.Color = settings.MarkToMarket;

            secondarySeries.BorderColor = settings.AtNow;
            secondarySeries.Color = settings.AtNow;
            chartControls.MovingAverageSeries.BorderColor = settings.AtNow;
            chartControls.MovingAverageSeries.Color = settings.AtNow;

            // The reference line takes the crosshair color for both its fill and its border.
            chartControls.ReferenceLine.BackColor = settings.CrosshairColor;
            chartControls.ReferenceLine.BorderColor = settings.CrosshairColor;

            // Every text label, on chartControls and on this part, takes the foreground color,
            // while the grid lines above use GridColor instead.
            chartControls.TitleLabel.ForeColor = settings.ForegroundColor;
            chartControls.StatusLabel.ForeColor = settings.ForegroundColor;
            chartControls.DateLabel.ForeColor = settings.ForegroundColor;
            chartControls.PriceLabel.ForeColor = settings.ForegroundColor;
            chartControls.ChangeLabel.ForeColor = settings.ForegroundColor;
            titleLabel.ForeColor = settings.ForegroundColor;
            chartControls.VolumeLabel.ForeColor = settings.ForegroundColor;
            hedgeLabel.ForeColor = settings.ForegroundColor;
            averageLabel.ForeColor = settings.ForegroundColor;
            countLabel.ForeColor = settings.ForegroundColor;
            dateLabel.ForeColor = settings.ForegroundColor;
        }
    }
}
