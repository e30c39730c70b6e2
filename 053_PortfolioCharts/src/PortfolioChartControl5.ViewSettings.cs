/*
 * Restyles the chart and its surrounding panel from the portfolio's chart view settings, and
 * reacts to label changes by switching the active chart mode. ApplyViewSettings stops early when
 * there is no portfolio or no settings, and acts only when the settings lookup yields a
 * PortfolioViewHistoryDataSettings. It then stores derived colors in fields and shared state and
 * pushes colors onto the legend, titles, axes, custom labels, strip lines and cursor line. It ends
 * with ApplyForeColors. OnLabelValueChanged reads a mode from the sender label, reapplies fore
 * colors, retitles the chart and flags a full redraw.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Simulation.Views;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources;

#pragma warning disable 0618

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl5 : AbstractPartControl
    {
        public void ApplyViewSettings()
        {
            if (portfolio == null)
                return;

            // The settings are fetched once here only as a null guard; the switch below fetches
            // them again with a second call, and that result is not checked here.
            if (PortfolioSettingsForm.GetChartsViewSettings(portfolio, 301, 285) == null)
                return;

            // There is a single case, so a null result or any other settings type does nothing at
            // all, and ApplyForeColors is not called either.
            switch (PayoffChartStyleEditor.GetHistoryDataSettings(PortfolioSettingsForm.GetChartsViewSettings(portfolio, 753, 705), 'Ȏ', 634))
            {
                case PortfolioViewHistoryDataSettings historyDataSettings:
                    // accentColor2 must be set before the strip line and cursor line loops further
                    // down, which reuse it for every one of their colors.
                    accentColor2 = ctlSimulationSummary.GetFontColor(historyDataSettings, 198, 218);
                    downColor = ChartSettingsHelper.GetDisabledColor(historyDataSettings, 184, '\u00DD');
                    accentColor = BloombergRatesRow.GetHistoryColor(historyDataSettings, 774, 778);
                    // The marker color goes onto the shared state object rather than onto the
                    // chart, so it outlives this call.
                    state.MarkerColor = HedgeSettingsForm2.GetMarkerColor(historyDataSettings, 346, 300);
                    ctlCashFlowByExpiryHistogram.SetBackColor(contentPanel, ctlSimulationSummary.GetFontColor(historyDataSettings, 112, 109), 'ι', 'Ή');
                    ctlCashFlowByExpiryHistogram.SetBackColor(chart, ctlSimulationSummary.GetFontColor(historyDataSettings, 244, 233), '\u000F', '?');
                    BloombergStrategyImporter.SetChartSecondaryColor(chart, Simulation.GetSecondaryBackColor(historyDataSettings, 780, 885), 706, 697);

                    // Only the first legend is restyled, and indexing [0] assumes the chart has at
                    // least one legend.
                    GallalorImport.SetLegendForeColor(FontFactory.GetLegends(chart, '/', '\u0002')[0], ctlSimulationSummary.GetFontColor(historyDataSettings, 850, 846), 'ĝ', 293);

                    // Every title first gets a color built through MakeColor from the font color.
                    foreach (var title in ctlCommitmentPieChart.GetTitles(chart, 884, 806))
                        OptionPanelState.SetTitleForeColor(title, CashFlowSettingsPanel.MakeColor(32, ctlSimulationSummary.GetFontColor(historyDataSettings, 812, 816), 96, ':'), 263, 345);

                    // Runs after the loop, so the first title ends up with the plain font color
                    // and overrides what the loop gave it.
                    OptionPanelState.SetTitleForeColor(ctlCommitmentPieChart.GetTitles(chart, 1011, 929)[0], ctlSimulationSummary.GetFontColor(historyDataSettings, 909, 913), 374, 296);

                    // The X axis, then Y, then Y2 each get an axis line color, label color and
                    // tick mark color, always on the first chart area.
                    CashFlowSettingsControl.SetAxisLineColor(PortfolioGridControl.GetAxisX(QuickAlertsPanel.GetChartAreas(chart, 681, 'ʌ')[0], 159, '\u0096'), ctlSimulationSummary.GetFontColor(historyDataSettings, 75, 87), 914, 1002);
                    Simulation.SetLabelForeColor(OptionPanelState.GetLabelStyle(PortfolioGridControl.GetAxisX(QuickAlertsPanel.GetChartAreas(chart, 179, '\u0096')[0], 959, 'ζ'), '˺', '˝'), ctlSimulationSummary.GetFontColor(historyDataSettings, 177, 173), 973, 1015);
                    ctlCashFlowByExpiryHistogram.SetGridLineColor(CtlAnalysis.GetMajorTickMark(PortfolioGridControl.GetAxisX(QuickAlertsPanel.GetChartAreas(chart, 882, '͗')[0], 415, 'Ɩ'), '\u007F', 111), ctlSimulationSummary.GetFontColor(historyDataSettings, 646, 666), 938, '\u038D');

                    CashFlowSettingsControl.SetAxisLineColor(PortfolioLine.GetAxisY(QuickAlertsPanel.GetChartAreas(chart, 213, 'ð')[0], 277, 321), ctlSimulationSummary.GetFontColor(historyDataSettings, 515, 543), 234, 146);
                    Simulation.SetLabelForeColor(OptionPanelState.GetLabelStyle(PortfolioLine.GetAxisY(QuickAlertsPanel.GetChartAreas(chart, 261, 'Ġ')[0], 226, 182), 'Ϙ', 'Ͽ'), ctlSimulationSummary.GetFontColor(historyDataSettings, 341, 329), 308, 270);
                    ctlCashFlowByExpiryHistogram.SetGridLineColor(CtlAnalysis.GetMajorTickMark(PortfolioLine.GetAxisY(QuickAlertsPanel.GetChartAreas(chart, 572, 'ș')[0], 466, 390), 'ɡ', 625), ctlSimulationSummary.GetFontColor(historyDataSettings, 504, 484), 513, 'Ȧ');

                    CashFlowSettingsControl.SetAxisLineColor(RenameDialog.GetAxisY2(QuickAlertsPanel.GetChartAreas(chart, 684, 'ʉ')[0], 110, 93), ctlSimulationSummary.GetFontColor(historyDataSettings, 491, 503), 583, 575);
                    // Unlike the other axes, the Y2 label color is taken straight from
                    // ForegroundColor rather than through a helper.
                    OptionPanelState.GetLabelStyle(RenameDialog.GetAxisY2(QuickAlertsPanel.GetChartAreas(chart, 469, 'ǰ')[0], 450, 497), 'Ì', 'ë').ForeColor = historyDataSettings.ForegroundColor;

                    chart.ChartAreas[0].AxisY2.MajorTickMark.LineColor = historyDataSettings.ForegroundColor;
                    chart.ChartAreas[0].AxisX.MajorGrid.LineColor = historyDataSettings.GridColor;
                    chart.ChartAreas[0].AxisY.MajorGrid.LineColor = historyDataSettings.GridColor;
                    chart.ChartAreas[0].AxisY.TitleForeColor = historyDataSettings.ForegroundColor;
                    chart.ChartAreas[0].AxisY2.TitleForeColor = historyDataSettings.ForegroundColor;

                    foreach (CustomLabel label in chart.ChartAreas[0].AxisX.CustomLabels)
                        if (label is CustomLabel customLabel)
                            customLabel.ForeColor = historyDataSettings.ForegroundColor;

                    // Strip lines on both Y axes use accentColor2 for fill, border and text, so
                    // they show as one solid color.
                    foreach (StripLine label in chart.ChartAreas[0].AxisY.StripLines)
                    {
                        label.BackColor = accentColor2;
                        label.BorderColor = accentColor2;
                        label.ForeColor = accentColor2;
                    }
                    foreach (StripLine label in chart.ChartAreas[0].AxisY2.StripLines)
                    {
                        label.BackColor = accentColor2;
                        label.BorderColor = accentColor2;
                        label.ForeColor = accentColor2;
                    }
                    // The cursor line may not exist yet, so it is only recolored when present.
                    if (state.CursorLine != null)
                    {
                        state.CursorLine.BackColor = accentColor2;
                        state.CursorLine.BorderColor = accentColor2;
                        state.CursorLine.ForeColor = accentColor2;
                    }

                    // Called last, after all fields and state colors above have been updated.
                    ApplyForeColors();
                    break;
            }
        }

        private void OnLabelValueChanged(object sender, EventArgs e)
        {
            // Non-Label senders are ignored.
            if (sender is Label label && label != null)
            {
                // Any exception is swallowed, for example a failed mode conversion or a chart with
                // fewer than two titles; steps done before the failure stay applied, and the
                // redraw flag is not set.
                try
                {
                    activeTab = (ChartMode)Import.GetTag(label, 'Ȕ', 615);
                    ApplyForeColors();

                    // The second title, at index [1], takes its text from the label.
                    ctlCommitmentPieChart.GetTitles(chart, 244, 166)[1].Text = PortfolioAnalysisControl.GetControlText(label, 972, 996);

                    // Set only after every earlier step has succeeded.
                    m_fullRedrawRequired = true;
                }
                catch
                {
                }
            }
        }
    }
}
