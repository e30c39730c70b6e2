/*
 * Applies the portfolio's exposure colour settings to the exposure chart. Settings are looked up
 * from the current portfolio, and the method stops early if there is no portfolio, no view
 * settings, or the result is not a PortfolioViewExposureSettings. One foreground colour is used
 * for the chart background helper, the legend, the titles and the axes of both chart areas. The
 * grid, each pair of series, and the labels then take their colours from the settings, and the
 * second title is finally set to a faint tint.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;
using IxroLio.UI;
using Color = System.Drawing.Color;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : AbstractPartControl
    {
        #region · Data ·

        public void ApplyExposureChartStyle()
        {
            if (portfolio == null)
                return;
            if (PortfolioSettingsForm.GetChartsViewSettings<PortfolioData>(portfolio, 66, 59) == null)
                return;

            object m = PortfolioPanel3.GetExposureSettings<PortfolioViewSettings>(PortfolioSettingsForm.GetChartsViewSettings<PortfolioData>(portfolio, 231, 158), 598, 632);
            PortfolioViewExposureSettings settings = m as PortfolioViewExposureSettings;
            if (settings == null)
                return;

            // The foreground colour is also stored in the accentColor field, so the label and
            // title colouring below matches the axes.
            Color foreColor = PortfolioChartControl3.GetForegroundColor(settings, 'Ǻ', (char)472);
            accentColor = foreColor;
            chartHost.ExposureColor = PortfolioPanel.GetExposureColor(settings, 78, 110);

            Chart chart = chartHost.Chart;
            IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.SetBackColor<Control>(chart, foreColor, (char)908, 976);
            ChartSettingsHelper.SetChartBackColor(chart, HedgeSettingsForm.GetBackgroundBottomColor(settings, (char)59, 48), 'ρ', 938);

            chart.Legends[0].ForeColor = foreColor;
            chart.Titles[0].ForeColor = foreColor;

            // Both areas are reached by index, so the chart must hold at least two chart areas,
            // one legend and two titles; otherwise indexing throws.
            ChartArea mainArea = chart.ChartAreas[0];
            ChartArea secondArea = chart.ChartAreas[1];

            mainArea.AxisX.LineColor = foreColor;
            mainArea.AxisX.LabelStyle.ForeColor = foreColor;
            mainArea.AxisX.MajorTickMark.LineColor = foreColor;

            secondArea.AxisX.LineColor = foreColor;
            secondArea.AxisX.LabelStyle.ForeColor = foreColor;
            secondArea.AxisX.MajorTickMark.LineColor = foreColor;

            mainArea.AxisY.LineColor = foreColor;
            mainArea.AxisY.LabelStyle.ForeColor = foreColor;
            mainArea.AxisY.MajorTickMark.LineColor = foreColor;
            mainArea.AxisY.TitleForeColor = foreColor;

            // The second area draws its values on AxisY2, so that axis is styled instead of its
            // AxisY.
            secondArea.AxisY2.LineColor = foreColor;
            secondArea.AxisY2.LabelStyle.ForeColor = foreColor;
            secondArea.AxisY2.MajorTickMark.LineColor = foreColor;

            mainArea.AxisX.MajorGrid.LineColor = settings.GridColor;
            mainArea.AxisY.MajorGrid.LineColor = settings.GridColor;
            secondArea.AxisX.MajorGrid.LineColor = settings.GridColor;
            secondArea.AxisY2.MajorGrid.LineColor = settings.GridColor;

            baseSeries.BorderColor = settings.IncomeColor;
            // Color.FromArgb swaps in the transparency as alpha over the base colour, and alpha
            // must lie in 0–255. For example, a transparency of 128 over an opaque red gives a
            // half-see-through red fill, while the border keeps the original opaque red.
            baseSeries.Color = Color.FromArgb(settings.IncomeTransparency, settings.IncomeColor);
            // The series are styled in pairs that copy border and fill, so both members of each
            // pair always look the same.
            overlaySeries.BorderColor = baseSeries.BorderColor;
            overlaySeries.Color = baseSeries.Color;

            chartHost.CallSeries.BorderColor = settings.OutcomeColorCall;
            chartHost.CallSeries.Color = Color.FromArgb(settings.OutcomeCallTransparency, settings.OutcomeColorCall);
            limitSeries.BorderColor = chartHost.CallSeries.BorderColor;
            limitSeries.Color = chartHost.CallSeries.Color;

            secondarySeries.BorderColor = settings.OutcomeColorPut;
            secondarySeries.Color = Color.FromArgb(settings.OutcomePutTransparency, settings.OutcomeColorPut);
            senarySeries.BorderColor = secondarySeries.BorderColor;
            senarySeries.Color = secondarySeries.Color;

            tertiarySeries.BorderColor = settings.RiskColor;
            tertiarySeries.Color = Color.FromArgb(settings.RiskTransparency, settings.RiskColor);
            chartHost.RiskSeries.BorderColor = tertiarySeries.BorderColor;
            chartHost.RiskSeries.Color = tertiarySeries.Color;

            baseSeries.LabelForeColor = accentColor;
            chartHost.CallSeries.LabelForeColor = accentColor;
            secondarySeries.LabelForeColor = accentColor;
            overlaySeries.LabelForeColor = accentColor;
            limitSeries.LabelForeColor = accentColor;
            senarySeries.LabelForeColor = accentColor;
            tertiarySeries.LabelForeColor = accentColor;
            chartHost.RiskSeries.LabelForeColor = accentColor;

            foreach (CustomLabel lb in chart.ChartAreas[0].AxisX.CustomLabels)
                if (lb is CustomLabel)
                    (lb as CustomLabel).ForeColor = accentColor;

            foreach (CustomLabel lb in chart.ChartAreas[1].AxisX.CustomLabels)
                if (lb is CustomLabel)
                    (lb as CustomLabel).ForeColor = accentColor;

            foreach (Title lb in chart.Titles)
                if (lb is Title)
                    (lb as Title).ForeColor = accentColor;

            // This must come after the title loop, which sets every title to the opaque accent
            // colour. An alpha of 32 leaves the second title at about an eighth of full opacity.
            chart.Titles[1].ForeColor = Color.FromArgb(32, accentColor);
        }

        #endregion
    }
}
