/*
 * Recolors the export chart and its series from the portfolio's exposure-by-expiry view settings.
 * ApplyViewSettings reads one settings object and keeps its foreground color as the accent for
 * series and custom-axis labels. It then pushes background, axis, grid and series colors into the
 * chart and into series owned by the control host. Series are styled in pairs: the second of each
 * pair copies the first's just-assigned border and fill, so one settings entry drives two series.
 * Calling it again overwrites the same properties.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Portfolio;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class ChartExportControl : AbstractPartControl
    {
        #region PUBLIC METHODS: ------------------------------------------------

        /// <summary>
        /// Returns without changing anything when there is no portfolio data, no view settings, or
        /// no exposure-by-expiry settings. Otherwise it indexes chart areas 0 and 1, the first legend and
        /// the first title directly, so the chart must already hold them.
        /// </summary>
        public void ApplyViewSettings()
        {
            if (this.portfolioData == null) return;
            if (portfolioData.ChartsViewSettings == null) return;
            var s = portfolioData.ChartsViewSettings.ExposureByExpiry;
            if (s == null) return;
            // Stored in a field before the label steps below read it, so the accent must be set
            // first or labels would take the previous accent.
            this.accentColor = s.ForegroundColor;
            this.controlHost.HighlightColor = s.DisabledColor;

            // The chart blends the top and bottom colors only when its gradient style uses a
            // secondary color; otherwise only BackColor shows.
            this.chart.BackColor = s.BackgroundTopColor;
            this.chart.BackSecondaryColor = s.BackgroundBottomColor;
            this.chart.Legends[0].ForeColor = s.ForegroundColor;
            this.chart.Titles[0].ForeColor = s.ForegroundColor;

            // Chart area 0 uses the primary Y axis and area 1 the secondary Y axis (AxisY2). Only
            // those axes are recolored, and only area 0's Y-axis title gets the foreground color.
            this.chart.ChartAreas[0].AxisX.LineColor = s.ForegroundColor;
            this.chart.ChartAreas[0].AxisX.LabelStyle.ForeColor = s.ForegroundColor;
            this.chart.ChartAreas[0].AxisX.MajorTickMark.LineColor = s.ForegroundColor;
            this.chart.ChartAreas[1].AxisX.LineColor = s.ForegroundColor;
            this.chart.ChartAreas[1].AxisX.LabelStyle.ForeColor = s.ForegroundColor;
            this.chart.ChartAreas[1].AxisX.MajorTickMark.LineColor = s.ForegroundColor;
            this.chart.ChartAreas[0].AxisY.LineColor = s.ForegroundColor;
            this.chart.ChartAreas[0].AxisY.LabelStyle.ForeColor = s.ForegroundColor;
            this.chart.ChartAreas[0].AxisY.MajorTickMark.LineColor = s.ForegroundColor;
            this.chart.ChartAreas[0].AxisY.TitleForeColor = s.ForegroundColor;
            this.chart.ChartAreas[1].AxisY2.LineColor = s.ForegroundColor;
            this.chart.ChartAreas[1].AxisY2.LabelStyle.ForeColor = s.ForegroundColor;
            this.chart.ChartAreas[1].AxisY2.MajorTickMark.LineColor = s.ForegroundColor;
            this.chart.ChartAreas[0].AxisX.MajorGrid.LineColor = s.GridColor;
            this.chart.ChartAreas[0].AxisY.MajorGrid.LineColor = s.GridColor;
            this.chart.ChartAreas[1].AxisX.MajorGrid.LineColor = s.GridColor;
            this.chart.ChartAreas[1].AxisY2.MajorGrid.LineColor = s.GridColor;


            this.equitySeries.BorderColor = s.IncomeColor;
            // FromArgb keeps the base color's RGB and replaces its alpha. For example, a
            // transparency of 128 with a red income color gives a half-opaque red fill while the
            // border stays fully opaque. A transparency outside 0–255 makes FromArgb throw.
            this.equitySeries.Color = System.Drawing.Color.FromArgb(s.IncomeTransparency, s.IncomeColor);
            // Reads the values assigned just above, so the benchmark series matches the equity
            // series only if this step stays after them.
            this.benchmarkSeries.BorderColor = this.equitySeries.BorderColor;
            this.benchmarkSeries.Color = this.equitySeries.Color;


            // Call-outcome colors go to the host's payoff series and the local signal series, and
            // put-outcome colors go to the local data series and the host's marker series.
            this.controlHost.PayoffSeries.BorderColor = s.OutcomeColorCall;
            this.controlHost.PayoffSeries.Color = System.Drawing.Color.FromArgb(s.OutcomeCallTransparency, s.OutcomeColorCall);
            this.signalSeries.BorderColor = this.controlHost.PayoffSeries.BorderColor;
            this.signalSeries.Color = this.controlHost.PayoffSeries.Color;

            this.dataSeries.BorderColor = s.OutcomeColorPut;
            this.dataSeries.Color = System.Drawing.Color.FromArgb(s.OutcomePutTransparency, s.OutcomeColorPut);
            this.controlHost.MarkerSeries.BorderColor = this.dataSeries.BorderColor;
            this.controlHost.MarkerSeries.Color = this.dataSeries.Color;

            this.controlHost.ReferenceSeries.BorderColor = s.RiskColor;
            this.controlHost.ReferenceSeries.Color = System.Drawing.Color.FromArgb(s.RiskTransparency, s.RiskColor);
            this.controlHost.BandSeries.BorderColor = this.controlHost.ReferenceSeries.BorderColor;
            this.controlHost.BandSeries.Color = this.controlHost.ReferenceSeries.Color;

            // Every series label uses the foreground color, independent of each series' own fill.
            this.equitySeries.LabelForeColor = this.accentColor;
            this.controlHost.PayoffSeries.LabelForeColor = this.accentColor;
            this.dataSeries.LabelForeColor = this.accentColor;
            this.benchmarkSeries.LabelForeColor = this.accentColor;
            this.signalSeries.LabelForeColor = this.accentColor;
            this.controlHost.MarkerSeries.LabelForeColor = this.accentColor;
            this.controlHost.ReferenceSeries.LabelForeColor = this.accentColor;
            this.controlHost.BandSeries.LabelForeColor = this.accentColor;

            // Only custom labels present at this moment are recolored. An area with no custom
            // labels is left unchanged, and labels added later keep their own color.
            foreach (System.Windows.Forms.DataVisualization.Charting.CustomLabel label in this.chart.ChartAreas[0].AxisX.CustomLabels)
            {
                if (label is System.Windows.Forms.DataVisualization.Charting.CustomLabel) (label as System.Windows.Forms.DataVisualization.Charting.CustomLabel).ForeColor = this.accentColor;
            }
            foreach (System.Windows.Forms.DataVisualization.Charting.CustomLabel label in this.chart.ChartAreas[1].AxisX.CustomLabels)
            {
                if (label is System.Windows.Forms.DataVisualization.Charting.CustomLabel) (label as System.Windows.Forms.DataVisualization.Charting.CustomLabel).ForeColor = this.accentColor;
            }
        }

        #endregion ------------------- end of [PUBLIC METHODS]
    }
}
