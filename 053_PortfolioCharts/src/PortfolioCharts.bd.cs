/*
 * Recolors an exposure chart from the portfolio's saved view settings. When portfolio data exists
 * and both settings lookups return a value, it reads colors from the exposure settings object and
 * applies them to the chart background, legend, title, axes and grids of two chart areas, four
 * pairs of series and the X-axis custom labels. The only state it writes outside the chart is the
 * two color fields filled first, and positiveColor must be set before the series and label steps
 * read it. Nothing here reacts to later edits, so the chart reflects the settings only as of the
 * last call.
 */
using IxroLio.UI;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
namespace PortfolioCharts
{
    internal sealed partial class ExposureChartControl : AbstractPartControl
    {
        /// <summary>
        /// Returns nothing and leaves the chart untouched when any input is missing. It assumes the
        /// chart already has at least one legend, one title and two chart areas, because those
        /// collections are indexed directly and Collection&lt;T&gt; throws
        /// ArgumentOutOfRangeException for a missing index.
        /// </summary>
        public void UpdateChartFromSettings()
        {
            // With no portfolio data loaded, no color is changed.
            if (portfolioData != null)
            {
                var chartsViewSettings = PortfolioSettingsForm.GetChartsViewSettings<galdaLio.Portfolio.PortfolioData>(portfolioData, 604, 549);
                if (chartsViewSettings != null)
                {
                    var settings = PortfolioSettingsForm.GetExposureSettings<galdaLio.Portfolio.PortfolioViewSettings>(PortfolioSettingsForm.GetChartsViewSettings<galdaLio.Portfolio.PortfolioData>(portfolioData, 34, 91), 960, 916);
                    // A null exposure settings object stops the method before any color is
                    // applied. An exception thrown by a later step, however, leaves the colors
                    // already applied in place.
                    if (settings != null)
                    {
                        // The first color is stored in positiveColor and reused below as the text
                        // color for every series label and X-axis custom label. The second goes to
                        // negativeColor and is not read again in this method.
                        positiveColor = PortfolioSettingsPanel.GetForegroundColor(settings, 'ɠ', 578);
                        negativeColor = PortfolioPanel.GetExposureColor(settings, 362, 330);
                        // From here through the gridline steps, each call reaches one chart
                        // element through chartHost.chart and passes it to a helper together with
                        // a color read from settings. The surface color and the chart back color
                        // come from two different settings getters.
                        PortfolioSettingsControl2.SetControlBackColor<Control>(chartHost.chart, PortfolioSettingsPanel.GetForegroundColor(settings, 'ƃ', 416), 420, 504);
                        ChartSettingsHelper.SetChartBackColor<Chart>(chartHost.chart, PortfolioSettingsPanel.GetBackgroundBottomColor(settings, 878, 869), 'ʳ', 728);
                        ChartSettingsHelper.SetLegendForeColor<Legend>(((Collection<Legend>)IxroLio.Portfolio.Import.CsvImport.GetLegends<Chart>(chartHost.chart, 891, 779))[0], PortfolioSettingsPanel.GetForegroundColor(settings, 'ȑ', 563), 855, 790);
                        OptionPanelState.SetTitleForeColor<Title>(((Collection<Title>)IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetTitles<Chart>(chartHost.chart, 799, 888))[0], OptionLegModel.GetForegroundColor(settings, 'F', 100), 969, 949);
                        // The calls run in groups on the X axis of area 0, the X axis of area 1,
                        // the Y axis of area 0 and the secondary Y axis of area 1. Each group
                        // covers the axis itself, its label style and its major tick mark, and
                        // area 0's Y axis also gets an axis-title color.
                        PortfolioSimulationWizard.SetAxisLineColor<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.chart, '|', '('))[0], '\u0363', 791), PortfolioSettingsPanel.GetForegroundColor(settings, '\u036D', 847), '\u0373', '\u0374');
                        PortfolioGridControl.SetLabelColor(IxroLio.Portfolio.Properties.Resources.GetLabelStyle<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.chart, 'ȹ', 'ɭ'))[0], 'Š', 276), 364, 'Ě'), OptionLegModel.GetForegroundColor(settings, '\u034C', 878), 54, 98);
                        PortfolioSettingsForm.SetGridLineColor<Grid>(PortfolioPanel.GetMajorTickMark<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.chart, 'ϫ', 'ο'))[0], 'ł', 310), 266, 383), PortfolioSettingsPanel.GetForegroundColor(settings, '\u00AD', 143), 'ϔ', 1022);
                        PortfolioSimulationWizard.SetAxisLineColor<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.chart, 'Š', 'Ĵ'))[1], 'ɶ', 514), PortfolioSettingsPanel.GetForegroundColor(settings, '\u009F', 189), '\u0013', '\u0014');
                        PortfolioGridControl.SetLabelColor(IxroLio.Portfolio.Properties.Resources.GetLabelStyle<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.chart, 'O', '\u001B'))[1], 'ʂ', 758), 395, 'ǽ'), OptionLegModel.GetForegroundColor(settings, '\u033C', 798), 689, 741);
                        PortfolioSettingsForm.SetGridLineColor<Grid>(PortfolioPanel.GetMajorTickMark<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.chart, 'ǈ', 'Ɯ'))[1], 'ƃ', 503), 1010, 903), PortfolioSettingsPanel.GetForegroundColor(settings, 'ʻ', 665), '.', 4);
                        PortfolioSimulationWizard.SetAxisLineColor<Axis>(PayloadAttribute.GetAxisY<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.chart, 'ϔ', '\u0380'))[0], 747, '˥'), PortfolioSettingsPanel.GetForegroundColor(settings, '\u0084', 166), 'Ǚ', 'Ǟ');
                        PortfolioGridControl.SetLabelColor(IxroLio.Portfolio.Properties.Resources.GetLabelStyle<Axis>(PayloadAttribute.GetAxisY<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.chart, 'ɂ', 'Ȗ'))[0], 88, 'V'), 901, 'ϳ'), OptionLegModel.GetForegroundColor(settings, '@', 98), 819, 871);
                        PortfolioSettingsForm.SetGridLineColor<Grid>(PortfolioPanel.GetMajorTickMark<Axis>(PayloadAttribute.GetAxisY<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.chart, 'Ρ', 'ϵ'))[0], 37, '+'), 878, 795), PortfolioSettingsPanel.GetForegroundColor(settings, 'Ĺ', 283), '\u0349', 867);
                        PortfolioChartControl3.SetAxisTitleColor(PayloadAttribute.GetAxisY<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.chart, '\u030A', '\u035E'))[0], 672, 'ʮ'), OptionLegModel.GetForegroundColor(settings, '3', 17), 121, 81);
                        PortfolioSimulationWizard.SetAxisLineColor<Axis>(SimulationOptions.GetSecondaryYAxis<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.chart, '¢', 'ö'))[1], 985, 'ΐ'), PortfolioSettingsPanel.GetForegroundColor(settings, 'ž', 348), 'ž', 'Ź');
                        PortfolioGridControl.SetLabelColor(IxroLio.Portfolio.Properties.Resources.GetLabelStyle<Axis>(SimulationOptions.GetSecondaryYAxis<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.chart, 'ĥ', 'ű'))[1], 843, '\u0302'), 861, '\u032B'), OptionLegModel.GetForegroundColor(settings, 'Ő', 370), 573, 617);
                        PortfolioSettingsForm.SetGridLineColor<Grid>(PortfolioPanel.GetMajorTickMark<Axis>(SimulationOptions.GetSecondaryYAxis<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.chart, '¸', 'ì'))[1], 44, 'e'), 465, 420), PortfolioSettingsPanel.GetForegroundColor(settings, 'ż', 350), 'ɺ', 592);
                        // Major gridlines of area 0's X and Y axes take their color from a
                        // settings helper. Area 1's X and secondary Y gridlines are instead
                        // assigned settings.GridColor directly in the next two statements.
                        PortfolioSettingsForm.SetGridLineColor<Grid>(IxroLio.Portfolio.Import.GallalorImportPhysical.GetMajorGrid<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.chart, 'Ȍ', 'ɘ'))[0], 'ŉ', 317), 'ό', 'β'), PortfolioSettingsControl2.GetGridColor(settings, 'Ŋ', 282), '\u033A', 784);
                        PortfolioSettingsForm.SetGridLineColor<Grid>(IxroLio.Portfolio.Import.GallalorImportPhysical.GetMajorGrid<Axis>(PayloadAttribute.GetAxisY<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.chart, '\u030C', '\u0358'))[0], 756, '˺'), 'U', '+'), PortfolioSettingsControl2.GetGridColor(settings, 'O', 31), 'ó', 217);
                        PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.chart, 'ʛ', 'ˏ'))[1], 'Ý', 169).MajorGrid.LineColor = settings.GridColor;
                        chartHost.chart.ChartAreas[1].AxisY2.MajorGrid.LineColor = settings.GridColor;
                        // Series come in four pairs. The first series of each pair gets the
                        // settings color as its border and a fill built by
                        // Color.FromArgb(transparency, color), which keeps the RGB and replaces
                        // the alpha. Its partner then copies both values, so the copy has to
                        // follow the assignment or it picks up stale colors. For example,
                        // IncomeColor Red with IncomeTransparency 80 gives correlationSeries and
                        // trendSeries a Red border and an ARGB(80, 255, 0, 0) fill. A transparency
                        // outside 0 to 255 makes FromArgb throw ArgumentException.
                        chartHost.correlationSeries.BorderColor = settings.IncomeColor;
                        chartHost.correlationSeries.Color = Color.FromArgb(settings.IncomeTransparency, settings.IncomeColor);
                        chartHost.trendSeries.BorderColor = chartHost.correlationSeries.BorderColor;
                        chartHost.trendSeries.Color = chartHost.correlationSeries.Color;
                        // The call outcome color goes to callSeries and is mirrored onto
                        // signalSeries.
                        callSeries.BorderColor = settings.OutcomeColorCall;
                        callSeries.Color = Color.FromArgb(settings.OutcomeCallTransparency, settings.OutcomeColorCall);
                        chartHost.signalSeries.BorderColor = callSeries.BorderColor;
                        chartHost.signalSeries.Color = callSeries.Color;
                        // The put outcome color goes to varianceSeries and is mirrored onto
                        // lowerBandSeries.
                        chartHost.varianceSeries.BorderColor = settings.OutcomeColorPut;
                        chartHost.varianceSeries.Color = Color.FromArgb(settings.OutcomePutTransparency, settings.OutcomeColorPut);
                        lowerBandSeries.BorderColor = chartHost.varianceSeries.BorderColor;
                        lowerBandSeries.Color = chartHost.varianceSeries.Color;
                        // The risk color goes to spreadSeries and is mirrored onto
                        // secondarySeries.
                        chartHost.spreadSeries.BorderColor = settings.RiskColor;
                        chartHost.spreadSeries.Color = Color.FromArgb(settings.RiskTransparency, settings.RiskColor);
                        secondarySeries.BorderColor = chartHost.spreadSeries.BorderColor;
                        secondarySeries.Color = chartHost.spreadSeries.Color;
                        // All eight series share positiveColor for their label text, independent
                        // of their border and fill colors.
                        chartHost.correlationSeries.LabelForeColor = positiveColor;
                        callSeries.LabelForeColor = positiveColor;
                        chartHost.varianceSeries.LabelForeColor = positiveColor;
                        chartHost.trendSeries.LabelForeColor = positiveColor;
                        chartHost.signalSeries.LabelForeColor = positiveColor;
                        lowerBandSeries.LabelForeColor = positiveColor;
                        chartHost.spreadSeries.LabelForeColor = positiveColor;
                        secondarySeries.LabelForeColor = positiveColor;
                        // Custom labels on the X axes of both chart areas take the same text
                        // color, and null entries are skipped. Labels added after this runs keep
                        // the color they were created with until the method is called again.
                        foreach (CustomLabel label in chartHost.chart.ChartAreas[0].AxisX.CustomLabels)
                        {
                            if (label != null)
                            {
                                label.ForeColor = positiveColor;
                            }
                        }
                        foreach (CustomLabel label in chartHost.chart.ChartAreas[1].AxisX.CustomLabels)
                        {
                            if (label != null)
                            {
                                label.ForeColor = positiveColor;
                            }
                        }
                    }
                }
            }
        }
    }
}
