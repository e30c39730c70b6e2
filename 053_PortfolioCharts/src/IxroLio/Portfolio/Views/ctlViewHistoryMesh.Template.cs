/*
 * Restyles the history chart view from the portfolio's history chart settings, and lets a left
 * click on a legend entry show or hide the matching series. ApplyTemplate reads one settings
 * object and pushes its colors, in order, into the chart host's child controls, the info panel,
 * the chart, its legends, twelve series by position, and finally each history entry.
 * HandleChartClick flips one series' Enabled flag and then calls ApplyHistoryToCharts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;
using IxroLio.UI;
using IxroLio.UI.Controls;
using galdaLio.Analysis;
using IxroLio.Portfolio.Resources.Controls;

namespace IxroLio.Portfolio.Views
{
    public partial class ctlViewHistoryMesh : AbstractPartControl
    {
        public void ApplyTemplate()
        {
            // Returns without changes when no settings are loaded yet, so earlier colors stay in
            // place.
            if (portfolioData == null || portfolioData.ChartsViewSettings == null)
                return;

            var ViewSettings = portfolioData.ChartsViewSettings.HistoryChart;
            if (ViewSettings == null)
                return;

            // Kept in fields as well as applied here; firstColor is reused below as the text color
            // for the chart and every legend.
            firstColor = ViewSettings.ForegroundColor;
            chartHost.AccentColor = ViewSettings.HistoryDataColor;
            gridColor = ViewSettings.GridColor;
            legendForeColor = ViewSettings.DisabledColor;

            foreach (var item in chartHost.ChartControls)
            {
                // Skips controls that are disposed or being disposed.
                if (item == null || item.IsDisposed || item.Disposing)
                    continue;
                item.ApplyTemplateFromPortfolio(ViewSettings);
            }

            chartHost.InfoPanel.ApplyTemplate(ViewSettings);

            ((Control)historyChart).BackColor = ViewSettings.BackTransparentColor;
            // The back color is set twice, once through the Control cast and once through the
            // chart's own property.
            historyChart.BackColor = ViewSettings.BackTransparentColor;
            historyChart.ForeColor = firstColor;

            foreach (Legend legend in historyChart.Legends)
            {
                if (legend == null)
                    continue;
                legend.BackColor = Color.Transparent;
                legend.ForeColor = firstColor;
            }

            // Series are addressed by position, so the chart must hold at least twelve series in
            // this order; with fewer, the indexer throws.
            historyChart.Series[0].Color = ViewSettings.HistoryColor;
            historyChart.Series[1].Color = ViewSettings.HistoryColor;
            historyChart.Series[2].Color = ViewSettings.Commitment;
            historyChart.Series[3].Color = ViewSettings.BackTransparentColor;
            historyChart.Series[4].Color = ViewSettings.GridColor;
            historyChart.Series[5].Color = ViewSettings.AtNow;
            historyChart.Series[6].Color = ViewSettings.AtNowPlusUnAccounted;
            historyChart.Series[7].Color = ViewSettings.RhoColor;
            historyChart.Series[8].Color = ViewSettings.VegaColor;
            historyChart.Series[9].Color = ViewSettings.RhoColor;
            historyChart.Series[10].Color = ViewSettings.GammaColor;
            historyChart.Series[11].Color = ViewSettings.DeltaColor;

            foreach (Series serie in historyChart.Series)
            {
                if (serie == null)
                    continue;
                // The border takes the fill color, so each series draws in a single color.
                serie.BorderColor = serie.Color;
            }

            foreach (var item in historyEntries)
            {
                if (item == null || item.IsDisposed || item.Disposing)
                    continue;
                item.ApplyTemplate(ViewSettings);
            }
        }

        private void HandleChartClick(object sender, MouseEventArgs e)
        {
            // Only left clicks are handled.
            if (e.Button != MouseButtons.Left)
                return;

            var withBlock = historyChart.HitTest(e.X, e.Y);
            if (withBlock == null)
                return;
            // Hits on the plot area, axes or anything other than a legend item are ignored.
            if (withBlock.ChartElementType != ChartElementType.LegendItem)
                return;

            var legenditem = withBlock.Object as LegendItem;
            if (legenditem == null)
                return;

            // Finds the series named by the clicked legend item and inverts its visibility, so
            // repeated clicks toggle it on and off.
            var withBlock1 = historyChart.Series[legenditem.SeriesName];
            withBlock1.Enabled = !withBlock1.Enabled;

            ApplyHistoryToCharts();
        }
    }
}
