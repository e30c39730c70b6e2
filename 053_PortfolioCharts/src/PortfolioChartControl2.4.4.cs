/*
 * Copies the portfolio's history view settings onto the chart, and switches the chart's display
 * mode when a header label changes. UpdateChartFromSettings stores the settings' colors in the
 * shared fields accentColor, accentColor2 and borderColor and in chartState. It also paints the
 * font and colors onto the legend, titles, axes, custom labels and strip lines.
 * OnHeaderLabelChanged sets chartMode from the label's Tag, then sets the second title's text and
 * the m_fullRedrawRequired flag. Both paths call ApplyColors after updating the shared fields.
 */
using galdaLio;
using galdaLio.Portfolio;
using IxroLio.UI;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : AbstractPartControl
    {
        public void UpdateChartFromSettings()
        {
            // With no data or no view settings, the method returns and leaves the chart as it is.
            if (portfolioData == null || portfolioData.ViewSettings == null)
            {
                return;
            }
            // The as-cast gives null when HistoryDataSettings is some other type, and the next
            // check then exits without changing anything.
            PortfolioViewHistoryDataSettings settings = portfolioData.ViewSettings.HistoryDataSettings as PortfolioViewHistoryDataSettings;
            if (settings == null)
            {
                return;
            }
            accentColor2 = settings.ForegroundColor;
            accentColor = settings.HistoryColor;
            chartState.HistoryColor = settings.HistoryColor;
            borderColor = settings.BorderColor;
            chartState.HostPanel.Font = settings.Font;
            chart.Font = settings.Font;
            chart.BackColor = settings.BackgroundColor;
            chart.Legends[0].ForeColor = settings.ForegroundColor;
            // Every title first gets the foreground color at alpha 32 of 255, which is mostly
            // transparent.
            foreach (Title chartTitle in chart.Titles)
            {
                chartTitle.ForeColor = Color.FromArgb(32, settings.ForegroundColor);
            }
            // This line overrides the faded color for the first title only, so it must stay after
            // the loop or that title would be faded too.
            chart.Titles[0].ForeColor = settings.ForegroundColor;

            ChartArea area = chart.ChartAreas[0];
            area.AxisX.LineColor = settings.ForegroundColor;
            area.AxisX.LabelStyle.ForeColor = settings.ForegroundColor;
            area.AxisX.MajorTickMark.LineColor = settings.ForegroundColor;
            area.AxisY.LineColor = settings.ForegroundColor;
            area.AxisY.LabelStyle.ForeColor = settings.ForegroundColor;
            area.AxisY.MajorTickMark.LineColor = settings.ForegroundColor;
            area.AxisY2.LineColor = settings.ForegroundColor;
            area.AxisY2.LabelStyle.ForeColor = settings.ForegroundColor;
            area.AxisY2.MajorTickMark.LineColor = settings.ForegroundColor;
            area.AxisX.MajorGrid.LineColor = settings.GridColor;
            area.AxisY.MajorGrid.LineColor = settings.GridColor;
            area.AxisY.TitleForeColor = settings.ForegroundColor;
            area.AxisY2.TitleForeColor = settings.ForegroundColor;

            foreach (CustomLabel customLabel in area.AxisX.CustomLabels)
            {
                customLabel.ForeColor = settings.ForegroundColor;
            }
            // Strip lines on both Y axes use accentColor2, which is the foreground color, for
            // fill, border and text alike.
            foreach (StripLine stripLine in area.AxisY.StripLines)
            {
                stripLine.BackColor = accentColor2;
                stripLine.BorderColor = accentColor2;
                stripLine.ForeColor = accentColor2;
            }
            foreach (StripLine stripLine in area.AxisY2.StripLines)
            {
                stripLine.BackColor = accentColor2;
                stripLine.BorderColor = accentColor2;
                stripLine.ForeColor = accentColor2;
            }
            // The strip line held in chartState may be null, so it is recolored only when one
            // exists.
            if (chartState.StripLine != null)
            {
                chartState.StripLine.BackColor = accentColor2;
                chartState.StripLine.BorderColor = accentColor2;
                chartState.StripLine.ForeColor = accentColor2;
            }
            // This runs after the color fields above are assigned, so it reads the new values.
            ApplyColors();
        }

        private void OnHeaderLabelChanged(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label == null)
            {
                return;
            }
            try
            {
                // If the Tag is not a ChartDisplayMode, the unboxing throws and the empty catch
                // swallows it. The mode, colors, title text and redraw flag then all stay
                // unchanged.
                chartMode = (ChartDisplayMode)label.Tag;
                ApplyColors();
                chart.Titles[1].Text = label.Text;
                // This is set last, so a full redraw is requested only after all earlier steps
                // succeed.
                m_fullRedrawRequired = true;
            }
            catch
            {
            }
        }
    }
}
