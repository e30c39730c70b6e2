/*
 * Applies cash-flow view settings to a chart with two chart areas. The method reads the settings
 * object from the portfolio data and returns without changes if it is missing or of another type.
 * It then colors the chart background, border, titles, legend, axes and grids, and gives every
 * series a border color and a semi-transparent fill. Each "Total" series copies the look of its
 * base series. Finally it sets label colors and colors each point label of the difference series
 * by the sign of the number kept in its Tag.
 */
using System.Drawing;
using IxroLio.UI;
using galdaLio.Portfolio;
using System.Windows.Forms.DataVisualization.Charting;


namespace PortfolioCharts
{
    internal sealed partial class CashFlowChartPart : AbstractPartControl
    {
        public void ApplyChartStyles()
        {
            // Without view settings nothing is touched, so the chart keeps whatever colors it
            // already had.
            if (chartModel.PortfolioData == null || chartModel.PortfolioData.ChartsViewSettings == null) return;

            object cashFlowSettings = chartModel.PortfolioData.ChartsViewSettings.Cashflow;

            // The type test also rejects null, so a missing Cashflow entry leaves the chart
            // unchanged as well.
            if (!(cashFlowSettings is PortfolioViewCashFlowSettings))
                return;

            PortfolioViewCashFlowSettings settings = (PortfolioViewCashFlowSettings)cashFlowSettings;

            // PositiveColor and barColor are stored here because the difference-label loop below
            // reads them: non-negative values get PositiveColor and negative values get barColor.
            this.chartModel.PositiveColor = settings.PositiveValueFontColor;
            this.barColor = settings.NegativeValueFontColor;
            this.firstLegendColor = settings.ForegroundColor;
            this.gridColor = settings.GridColor;

            // The indexed accesses to Titles[0], Titles[1], Legends[0], ChartAreas[0] and
            // ChartAreas[1] throw ArgumentOutOfRangeException unless the chart was already built
            // with at least these items.
            this.chart.BackColor = settings.BackgroundTopColor;
            this.chart.BorderlineColor = settings.BorderColor;
            this.chart.Titles[0].ForeColor = settings.ForegroundColor;
            this.chart.Legends[0].ForeColor = settings.ForegroundColor;

            this.chart.ChartAreas[0].AxisX.LineColor = settings.ForegroundColor;
            this.chart.ChartAreas[0].AxisX.LabelStyle.ForeColor = settings.ForegroundColor;
            this.chart.ChartAreas[0].AxisX.MajorTickMark.LineColor = settings.ForegroundColor;

            this.chart.ChartAreas[1].AxisX.LineColor = settings.ForegroundColor;
            this.chart.ChartAreas[1].AxisX.LabelStyle.ForeColor = settings.ForegroundColor;
            this.chart.ChartAreas[1].AxisX.MajorTickMark.LineColor = settings.ForegroundColor;
            this.chart.ChartAreas[1].AxisX.TitleForeColor = settings.ForegroundColor;

            this.chart.ChartAreas[0].AxisY.LineColor = settings.ForegroundColor;
            this.chart.ChartAreas[0].AxisY.LabelStyle.ForeColor = settings.ForegroundColor;
            this.chart.ChartAreas[0].AxisY.MajorTickMark.LineColor = settings.ForegroundColor;
            this.chart.ChartAreas[0].AxisY.TitleForeColor = settings.ForegroundColor;

            this.chart.ChartAreas[1].AxisY.LineColor = settings.ForegroundColor;
            this.chart.ChartAreas[1].AxisY.LabelStyle.ForeColor = settings.ForegroundColor;
            this.chart.ChartAreas[1].AxisY.MajorTickMark.LineColor = settings.ForegroundColor;

            // Major grid lines of both areas take the background top color, not a color of their
            // own.
            this.chart.ChartAreas[0].AxisX.MajorGrid.LineColor = settings.BackgroundTopColor;
            this.chart.ChartAreas[0].AxisY.MajorGrid.LineColor = settings.BackgroundTopColor;
            this.chart.ChartAreas[1].AxisX.MajorGrid.LineColor = settings.BackgroundTopColor;
            this.chart.ChartAreas[1].AxisY.MajorGrid.LineColor = settings.BackgroundTopColor;

            //  Отрисовка
            this.primarySeries.BorderColor = settings.IncomeColor;
            // Color.FromArgb(alpha, color) keeps the RGB of the setting and replaces only its
            // alpha. For example, IncomeTransparency 128 gives a half-opaque fill under a fully
            // opaque border. Any transparency outside 0 to 255 makes this throw ArgumentException.
            this.primarySeries.Color = Color.FromArgb(settings.IncomeTransparency, settings.IncomeColor);
            // Each Total series is colored after its base series and copies from it, so this order
            // must be kept for both to match.
            this.chartModel.IncomeTotal.BorderColor = this.primarySeries.BorderColor;
            this.chartModel.IncomeTotal.Color = this.primarySeries.Color;
            this.chartModel.Outline.BorderColor = settings.BorderColor;
            // The outline fill takes its alpha from IncomeTransparency, not from a transparency of
            // its own.
            this.chartModel.Outline.Color = Color.FromArgb(settings.IncomeTransparency, settings.BorderColor);
            this.chartModel.OutlineTotal.BorderColor = this.chartModel.Outline.BorderColor;
            this.chartModel.OutlineTotal.Color = this.chartModel.Outline.Color;
            this.chartModel.IncomePut.BorderColor = settings.IncomePutColor;
            this.chartModel.IncomePut.Color = Color.FromArgb(settings.IncomePutTransparency, settings.IncomePutColor);
            this.chartModel.IncomePutTotal.BorderColor = this.chartModel.IncomePut.BorderColor;
            this.chartModel.IncomePutTotal.Color = this.chartModel.IncomePut.Color;
            this.chartModel.Outcome.BorderColor = settings.OutcomeColor;
            this.chartModel.Outcome.Color = Color.FromArgb(settings.OutcomeTransparency, settings.OutcomeColor);
            this.chartModel.OutcomeTotal.BorderColor = this.chartModel.Outcome.BorderColor;
            this.chartModel.OutcomeTotal.Color = this.chartModel.Outcome.Color;
            this.chartModel.Difference.BorderColor = settings.DifferenceColor;
            this.chartModel.Difference.Color = Color.FromArgb(settings.DifferenceTransparency, settings.DifferenceColor);
            this.chartModel.DifferenceTotal.BorderColor = this.chartModel.Difference.BorderColor;
            this.chartModel.DifferenceTotal.Color = this.chartModel.Difference.Color;
            this.secondarySeries.BorderColor = settings.DividendsColor;
            this.secondarySeries.Color = Color.FromArgb(settings.DividendsTransparency, settings.DividendsColor);
            this.chartModel.DividendsTotal.BorderColor = this.secondarySeries.BorderColor;
            this.chartModel.DividendsTotal.Color = this.secondarySeries.Color;

            // All listed series labels share the foreground color. The difference labels are
            // recolored per point in the loop below.
            this.primarySeries.LabelForeColor = this.firstLegendColor;
            this.chartModel.Outcome.LabelForeColor = this.firstLegendColor;
            this.chartModel.Difference.LabelForeColor = this.firstLegendColor;
            this.secondarySeries.LabelForeColor = this.firstLegendColor;
            this.chartModel.IncomeTotal.LabelForeColor = this.firstLegendColor;
            this.chartModel.OutcomeTotal.LabelForeColor = this.firstLegendColor;
            this.chartModel.DifferenceTotal.LabelForeColor = this.firstLegendColor;
            this.chartModel.DividendsTotal.LabelForeColor = this.firstLegendColor;
            foreach (DataPoint point in this.chartModel.Difference.Points)
            {
                if (point == null || point.Tag == null) continue;
                double xValue = double.NaN;
                // The cast unboxes and works only on a boxed double. A Tag holding, for example, a
                // boxed int throws InvalidCastException, becomes NaN here and keeps its label
                // color. For Tag values: -5.0 gives barColor, 0.0 and 3.0 give PositiveColor.
                try { xValue = (double)point.Tag; }
                catch { xValue = double.NaN; }
                if (double.IsNaN(xValue)) continue;
                else if (xValue < 0) point.LabelForeColor = this.barColor;
                else point.LabelForeColor = this.chartModel.PositiveColor;
            }
            // Custom labels on the X axes of both areas are recolored one by one, and null entries
            // are skipped.
            foreach (CustomLabel label in this.chart.ChartAreas[0].AxisX.CustomLabels)
            {
                if (label == null) continue;
                label.ForeColor = this.firstLegendColor;
            }
            foreach (CustomLabel label in this.chart.ChartAreas[1].AxisX.CustomLabels)
            {
                if (label == null) continue;
                label.ForeColor = this.firstLegendColor;
            }
            foreach (Title title in this.chart.Titles) title.ForeColor = this.firstLegendColor;
            // This runs after the loop over all titles, so the second title ends up at alpha 32 of
            // the foreground color, which leaves it faint.
            this.chart.Titles[1].ForeColor = Color.FromArgb(32, this.firstLegendColor);
        }
    }
}
