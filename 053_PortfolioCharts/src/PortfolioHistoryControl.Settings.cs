/*
 * ApplySettings pulls chart settings from the portfolio and pushes their colours onto the history
 * chart: its host panel, background, legend, titles, each axis, grid lines, custom labels and
 * strip lines. It returns early, with nothing changed, when the portfolio, the view settings or
 * the derived settings are null. It then stores three colours in the defaultColor, accentColor and
 * axisColor fields, and finishes with ApplyLabelTheme. OnCaptionChanged handles an event from a
 * Label: it reads the label's tag into displayMode, reapplies the label theme, copies the label's
 * text into the second chart title and flags a full redraw.
 */
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Import;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioHistoryControl : AbstractPartControl
    {
        #region Settings

        public void ApplySettings()
        {
            if (portfolio == null)
                return;
            // This lookup only gates the method: its result is not kept, and the settings call
            // below makes a separate lookup of its own.
            if (PortfolioSettingsForm.GetChartsViewSettings(portfolio, 63, 70) == null)
                return;

            var settings = SimulationOptions.GetHistoryChartSettings(
                PortfolioSettingsForm.GetChartsViewSettings(portfolio, 1010, 907), 137, 158);
            if (settings == null)
                return;

            // defaultColor is the colour given to every strip line further down, so whatever is
            // read here decides their look.
            defaultColor = PortfolioLegColorsControl.GetForegroundColor(settings, 738, '˫');
            accentColor = ChartSettingsHelper.GetDisabledColor(settings, 394, 'ǧ');
            chartHost.LineColor = GallalorImport.GetHistoryDataColor(settings, 70, 126);
            axisColor = PortfolioSettingsControl2.GetHistoryColor(settings, 315, 'Ī');

            PortfolioSettingsControl2.SetControlBackColor(chartPanel, ctlGreeksHistogram.GetBackgroundColor(settings, 81, '\u007F'), 699, 743);
            PortfolioSettingsControl2.SetControlBackColor(chartHost.historyChart, ctlGreeksHistogram.GetBackgroundColor(settings, 297, 'ć'), 757, 681);
            ChartSettingsHelper.SetChartBackColor(chartHost.historyChart, GallalorImport.GetHistoryDataColor(settings, 486, 479), '˺', 657);
            // The chart must already have a legend, a title and a chart area, since index 0 of
            // each collection is read without a check and an empty collection would throw.
            ChartSettingsHelper.SetLegendForeColor(chartHost.historyChart.Legends[0], PortfolioLegColorsControl.GetForegroundColor(settings, 910, '·'), 187, 250);

            foreach (Title title in chartHost.historyChart.Titles)
            {
                CashFlowSettingsPanel.SetTitleForeColor(title,
                    PortfolioPanel.MakeColor(32, PortfolioLegColorsControl.GetForegroundColor(settings, 122, 's'), 513, 629), 535, 619);
            }
            // Title 0 is coloured again after the loop so that it ends with the plain foreground
            // colour rather than the one built for all titles; moving this line above the loop
            // would lose that.
            CashFlowSettingsPanel.SetTitleForeColor(chartHost.historyChart.Titles[0], PortfolioLegColorsControl.GetForegroundColor(settings, 762, '˳'), 800, 860);

            // Primary X axis
            PortfolioSimulationWizard.SetAxisLineColor(
                PortfolioGridControl.GetAxisX(SuspendedStrategyPair.GetChartAreas(chartHost.historyChart, '˹', 'ʭ')[0], 'Ί', 1022),
                PortfolioLegColorsControl.GetForegroundColor(settings, 807, '̮'), 'ˡ', '˦');
            PortfolioGridControl.SetLabelColor(
                PortfolioGridControl.GetAxisX(SuspendedStrategyPair.GetChartAreas(chartHost.historyChart, 'ʘ', 'ˌ')[0], 'ώ', 954).LabelStyle,
                PortfolioLegColorsControl.GetForegroundColor(settings, 904, '\u0381'), 225, 181);
            PortfolioSettingsForm.SetGridLineColor(
                PortfolioPanel.GetMajorTickMark(PortfolioGridControl.GetAxisX(SuspendedStrategyPair.GetChartAreas(chartHost.historyChart, '˝', 'ʉ')[0], '̔', 864), 753, 644),
                PortfolioLegColorsControl.GetForegroundColor(settings, 268, 'ą'), 'Ώ', 933);

            // Primary Y axis
            PortfolioSimulationWizard.SetAxisLineColor(
                PayloadAttribute.GetAxisY(SuspendedStrategyPair.GetChartAreas(chartHost.historyChart, '*', '~')[0], 569, 'ȷ'),
                PortfolioLegColorsControl.GetForegroundColor(settings, 646, 'ʏ'), 'ť', 'Ţ');
            PortfolioGridControl.SetLabelColor(
                PayloadAttribute.GetAxisY(SuspendedStrategyPair.GetChartAreas(chartHost.historyChart, 'Ŭ', 'ĸ')[0], 702, 'ʰ').LabelStyle,
                PortfolioLegColorsControl.GetForegroundColor(settings, 26, '\u0013'), 43, 127);
            PortfolioSettingsForm.SetGridLineColor(
                PortfolioPanel.GetMajorTickMark(PayloadAttribute.GetAxisY(SuspendedStrategyPair.GetChartAreas(chartHost.historyChart, '\u0007', 'S')[0], 978, 'Ϝ'), 536, 621),
                PortfolioLegColorsControl.GetForegroundColor(settings, 750, '˧'), 'ΰ', 922);

            // Secondary Y axis
            PortfolioSimulationWizard.SetAxisLineColor(
                SimulationOptions.GetSecondaryYAxis(SuspendedStrategyPair.GetChartAreas(chartHost.historyChart, 'Ɖ', 'ǝ')[0], 946, 'ϻ'),
                PortfolioLegColorsControl.GetForegroundColor(settings, 855, '͞'), 'ϲ', 'ϵ');
            PortfolioGridControl.SetLabelColor(
                SimulationOptions.GetSecondaryYAxis(SuspendedStrategyPair.GetChartAreas(chartHost.historyChart, '͒', '̆')[0], 628, 'Ƚ').LabelStyle,
                PortfolioLegColorsControl.GetForegroundColor(settings, 33, '('), 285, 329);
            // From here on colours come straight from the settings properties instead of through
            // helper calls.
            chartHost.historyChart.ChartAreas[0].AxisY2.MajorTickMark.LineColor = settings.ForegroundColor;

            chartHost.historyChart.ChartAreas[0].AxisX.MajorGrid.LineColor = settings.GridColor;
            chartHost.historyChart.ChartAreas[0].AxisY.MajorGrid.LineColor = settings.GridColor;
            chartHost.historyChart.ChartAreas[0].AxisY.TitleForeColor = settings.ForegroundColor;
            chartHost.historyChart.ChartAreas[0].AxisY2.TitleForeColor = settings.ForegroundColor;

            // The null test lets the loop skip empty entries in the CustomLabels collection
            // instead of throwing.
            foreach (CustomLabel label in chartHost.historyChart.ChartAreas[0].AxisX.CustomLabels)
            {
                if (label != null)
                    label.ForeColor = settings.ForegroundColor;
            }

            // Strip lines on both Y axes take defaultColor for background, border and text alike.
            foreach (StripLine line in chartHost.historyChart.ChartAreas[0].AxisY.StripLines)
            {
                line.BackColor = defaultColor;
                line.BorderColor = defaultColor;
                line.ForeColor = defaultColor;
            }

            foreach (StripLine line in chartHost.historyChart.ChartAreas[0].AxisY2.StripLines)
            {
                line.BackColor = defaultColor;
                line.BorderColor = defaultColor;
                line.ForeColor = defaultColor;
            }

            // The stripLine field is coloured the same way when it is set; when it is null this
            // step is skipped.
            if (stripLine != null)
            {
                stripLine.BackColor = defaultColor;
                stripLine.BorderColor = defaultColor;
                stripLine.ForeColor = defaultColor;
            }

            // Runs last, after every colour field above has been assigned.
            ApplyLabelTheme();
        }

        #endregion

        #region Style

        private void OnCaptionChanged(object sender, System.EventArgs e)
        {
            var label = sender as Label;
            // as yields null for a sender that is not a Label, and the is test then fails, so only
            // a real label gets past here.
            if (label is Label)
            {
                try
                {
                    // If the tag does not cast to SeriesKind, the cast throws and the empty catch
                    // ends the handler with displayMode unchanged and nothing else applied.
                    displayMode = (SeriesKind)ChartSettingsHelper.GetControlTag(label, 'þ', 201);
                    ApplyLabelTheme();
                    // This needs at least two titles; with fewer, displayMode and the label theme
                    // are already updated, but the caption is not set and no redraw is flagged.
                    chartHost.historyChart.Titles[1].Text = PortfolioAnalysisControl.GetControlText(label, 566, 522);

                    // The redraw flag is set only when every step above has succeeded.
                    m_fullRedrawRequired = true;
                }
                catch
                {
                }
            }
        }

        #endregion
    }
}
