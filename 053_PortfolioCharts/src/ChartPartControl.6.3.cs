/*
 * Restyles a chart from the current portfolio view settings. It looks up the settings for
 * chartHost.Ⴐ, converts them to PortfolioViewSettings, and only when they are
 * PortfolioViewExposureSettings does it push colors onto chartHost.Ⴜ: the background, legend,
 * titles, and the axis lines, label styles and grids of its first two chart areas. Eight
 * DataPointCustomProperties targets are then colored in pairs from the income, call outcome, put
 * outcome and risk colors, and each pair shares one border color and one fill. The fill is the
 * base color with that category's transparency as alpha, so an IncomeTransparency of 128 on pure
 * red gives a fill of (128,255,0,0) while the border stays opaque red. The accentColor field is
 * written first and read at the end for every data label, X-axis custom label and title, so its
 * assignment must stay ahead of those steps.
 */
using galdaLio;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : AbstractPartControl
    {
        /// <summary>
        /// Each call reassigns every color it touches, so calling it again after the settings
        /// change overwrites the earlier styling. It expects the chart to have at least two chart
        /// areas and two titles, because those collections are indexed directly and an out-of-range
        /// index throws.
        /// </summary>
        public void ApplyChartStyles()
        {
            // chartHost.Ⴐ is the argument passed to GetChartsViewSettings, so when it is null the
            // method returns and every color stays as it was.
            if (chartHost.Ⴐ == null)
            {
                return;
            }
            // A null settings result also ends the method before anything changes. The value that
            // is actually used comes from a second call below, not from this check.
            if (ColorSettingsControl.GetChartsViewSettings<PortfolioData>(chartHost.Ⴐ, '\u0301', 773) == null)
            {
                return;
            }
            PortfolioViewSettings portfolioViewSettings = ColorReader.ႤႭ<PortfolioViewSettings>(ColorSettingsControl.GetChartsViewSettings<PortfolioData>(chartHost.Ⴐ, 'ʖ', 722), 703, 765);
            // Only exposure settings carry the income, outcome and risk colors used below. Any
            // other settings type skips all styling, and so does a null from the conversion,
            // because the is test is false for null.
            if (portfolioViewSettings is PortfolioViewExposureSettings)
            {
                // accentColor is stored in a field because the label and title loops at the end
                // read it. It comes from GetForegroundColor on the same settings object that the
                // following calls use for the legend, title, axis lines, labels and grids.
                accentColor = PortfolioChartControl3.GetForegroundColor<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 264, 'ų');
                // chartHost.Ⴃ is reassigned from the settings on every call, and this method does
                // not read it again.
                chartHost.Ⴃ = ctlStrategiesQuickAlerts.ႥႷ<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 335, 298);
                // The background and the secondary background both take their color from
                // ctlCashFlowByExpiryHistogram.ႥႭ. The major grids further down get their color
                // from the same source.
                SuspendedStrategy.ApplyBackColor<Control>(chartHost.Ⴜ, ctlCashFlowByExpiryHistogram.ႥႭ<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 212, 'É'), 122, 35);
                HistogramSettingsControl.SetChartBackSecondaryColor<Chart>(chartHost.Ⴜ, ctlCashFlowByExpiryHistogram.ႥႭ<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 786, '\u030C'), 233, 249);
                // The [0] index requires the legend and title collections to be non-empty; an
                // empty result would make the indexer fail before any series is colored.
                PortfolioView.SetLegendForeColor<Legend>(frmHedgeSettings.ႠႠ<Chart>(chartHost.Ⴜ, '¿', 188)[0], PortfolioChartControl3.GetForegroundColor<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 983, 'ά'), 446, 480);
                ColorSettingsControl.SetForeColor<Title>(PortfolioSettingsPanel3.GetChartTitles<Chart>(chartHost.Ⴜ, 432, 412)[0], PortfolioChartControl3.GetForegroundColor<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 314, 'Ł'), 508, 495);

                // In chart area 0, the axis returned by AttributeReader.ႳႥ gets its line, label
                // style and grid colored with the foreground color. The next group repeats the
                // same three steps for chart area 1.
                SuspendedStrategy.ApplyAxisLineColor<Axis>(AttributeReader.ႳႥ<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, 'μ', 918)[0], 'e', 75), PortfolioChartControl3.GetForegroundColor<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 9, 'r'), 'ʬ', 730);
                IxroLio.Portfolio.Properties.Resources.Ⴓ<LabelStyle>(HedgeHistoryChartPart.GetLabelStyle<Axis>(AttributeReader.ႳႥ<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, 'ĝ', 311)[0], 'î', 192), 'ɷ', 547), PortfolioChartControl3.GetForegroundColor<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 914, 'ϩ'), 319, 278);
                GallalorImportPhysical.Ⴅ<Grid>(CsvImport.Ⴐ<Axis>(AttributeReader.ႳႥ<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, 'ì', 198)[0], 'Ý', 243), 738, 706), PortfolioChartControl3.GetForegroundColor<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 938, 'ϑ'), 'ȸ', 534);

                SuspendedStrategy.ApplyAxisLineColor<Axis>(AttributeReader.ႳႥ<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, 'ʏ', 677)[1], '¦', 136), PortfolioChartControl3.GetForegroundColor<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 872, '\u0313'), 'û', 141);
                IxroLio.Portfolio.Properties.Resources.Ⴓ<LabelStyle>(HedgeHistoryChartPart.GetLabelStyle<Axis>(AttributeReader.ႳႥ<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, 'ʰ', 666)[1], 'e', 75), 'ǒ', 390), PortfolioChartControl3.GetForegroundColor<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 541, 'ɦ'), 572, 533);
                GallalorImportPhysical.Ⴅ<Grid>(CsvImport.Ⴐ<Axis>(AttributeReader.ႳႥ<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, 'Ű', 346)[1], 'ù', 215), 901, 933), PortfolioChartControl3.GetForegroundColor<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 614, 'ȝ'), 'ɬ', 578);

                // The axis returned by GetYAxis in area 0 gets the same three steps plus a title
                // color. No other axis in this method has its title colored.
                SuspendedStrategy.ApplyAxisLineColor<Axis>(JsonSerializerAdapter.GetYAxis<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, '\u0313', 825)[0], 474, 454), PortfolioChartControl3.GetForegroundColor<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 829, '\u0346'), 'ʚ', 748);
                IxroLio.Portfolio.Properties.Resources.Ⴓ<LabelStyle>(HedgeHistoryChartPart.GetLabelStyle<Axis>(JsonSerializerAdapter.GetYAxis<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, 'Ι', 947)[0], 561, 557), 'Ē', 326), PortfolioChartControl3.GetForegroundColor<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 191, 'Ä'), 756, 733);
                GallalorImportPhysical.Ⴅ<Grid>(CsvImport.Ⴐ<Axis>(JsonSerializerAdapter.GetYAxis<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, 'ǁ', 491)[0], 936, 948), 212, 244), PortfolioChartControl3.GetForegroundColor<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 437, 'ǎ'), '\u001C', 50);
                JsonSerializerAdapter.SetAxisTitleColor<Axis>(JsonSerializerAdapter.GetYAxis<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, 'Ɂ', 619)[0], 28, 0), PortfolioChartControl3.GetForegroundColor<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 919, 'Ϭ'), 'ǽ', 'Ɨ');

                // In area 1 the matching axis comes from AxisFinderTwo.Ⴓ instead, and it gets
                // line, label and grid colors but no title color.
                SuspendedStrategy.ApplyAxisLineColor<Axis>(AxisFinderTwo.Ⴓ<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, '\u035F', 885)[1], 245, 192), PortfolioChartControl3.GetForegroundColor<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 568, 'Ƀ'), 'c', 21);
                IxroLio.Portfolio.Properties.Resources.Ⴓ<LabelStyle>(HedgeHistoryChartPart.GetLabelStyle<Axis>(AxisFinderTwo.Ⴓ<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, '³', 153)[1], 339, 358), '\u0301', 853), PortfolioChartControl3.GetForegroundColor<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 167, 'Ü'), 53, 28);
                GallalorImportPhysical.Ⴅ<Grid>(CsvImport.Ⴐ<Axis>(AxisFinderTwo.Ⴓ<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, 'Ě', 304)[1], 591, 634), 792, 824), PortfolioChartControl3.GetForegroundColor<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 411, 'Ǡ'), 'Ɵ', 433);

                // Major grids on four axes take the background color from ႥႭ rather than the
                // foreground color, so their lines match the chart background set above.
                GallalorImportPhysical.Ⴅ<Grid>(HistogramSettingsControl.GetMajorGrid<Axis>(AttributeReader.ႳႥ<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, '˻', 721)[0], '5', 27), '\u0095', '¯'), ctlCashFlowByExpiryHistogram.ႥႭ<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 352, 'ſ'), 'Ǟ', 496);
                GallalorImportPhysical.Ⴅ<Grid>(HistogramSettingsControl.GetMajorGrid<Axis>(JsonSerializerAdapter.GetYAxis<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, '\u0304', 814)[0], 440, 420), 'Ĺ', 'ă'), ctlCashFlowByExpiryHistogram.ႥႭ<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 511, 'Ǡ'), 'Ǧ', 456);
                GallalorImportPhysical.Ⴅ<Grid>(HistogramSettingsControl.GetMajorGrid<Axis>(AttributeReader.ႳႥ<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, 'Ă', 296)[1], 'Ø', 246), 'ǿ', 'ǅ'), ctlCashFlowByExpiryHistogram.ႥႭ<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 648, 'ʗ'), 'Ǝ', 416);
                // The fourth major grid receives the same color, but through a direct LineColor
                // assignment. The series coloring that follows passes each transparency setting to
                // Color.FromArgb as alpha, which throws ArgumentException for values outside 0 to
                // 255, so those settings must stay in that range.
                HistogramSettingsControl.GetMajorGrid<Axis>(AxisFinderTwo.Ⴓ<ChartArea>(BloombergRateRow.GetChartAreas<Chart>(chartHost.Ⴜ, 'ϑ', 1019)[1], 533, 544), 'ŗ', 'ŭ').LineColor = ctlCashFlowByExpiryHistogram.ႥႭ<PortfolioViewExposureSettings>((PortfolioViewExposureSettings)portfolioViewSettings, 893, '\u0362');

                ((DataPointCustomProperties)chartHost.Ⴅ).BorderColor = ((PortfolioViewExposureSettings)portfolioViewSettings).IncomeColor;
                ((DataPointCustomProperties)chartHost.Ⴅ).Color = Color.FromArgb((portfolioViewSettings as PortfolioViewExposureSettings).IncomeTransparency, ((PortfolioViewExposureSettings)portfolioViewSettings).IncomeColor);
                ((DataPointCustomProperties)dataSeries).BorderColor = ((DataPointCustomProperties)chartHost.Ⴅ).BorderColor;
                ((DataPointCustomProperties)dataSeries).Color = ((DataPointCustomProperties)chartHost.Ⴅ).Color;
                ((DataPointCustomProperties)chartHost.Ⴈ).BorderColor = ((PortfolioViewExposureSettings)portfolioViewSettings).OutcomeColorCall;
                ((DataPointCustomProperties)chartHost.Ⴈ).Color = Color.FromArgb(((PortfolioViewExposureSettings)portfolioViewSettings).OutcomeCallTransparency, ((PortfolioViewExposureSettings)portfolioViewSettings).OutcomeColorCall);
                ((DataPointCustomProperties)dataSeries2).BorderColor = ((DataPointCustomProperties)chartHost.Ⴈ).BorderColor;
                ((DataPointCustomProperties)dataSeries2).Color = ((DataPointCustomProperties)chartHost.Ⴈ).Color;
                ((DataPointCustomProperties)thirdSeries).BorderColor = ((PortfolioViewExposureSettings)portfolioViewSettings).OutcomeColorPut;
                ((DataPointCustomProperties)thirdSeries).Color = Color.FromArgb(((PortfolioViewExposureSettings)portfolioViewSettings).OutcomePutTransparency, (portfolioViewSettings as PortfolioViewExposureSettings).OutcomeColorPut);
                ((DataPointCustomProperties)chartHost.Ⴍ).BorderColor = ((DataPointCustomProperties)thirdSeries).BorderColor;
                ((DataPointCustomProperties)chartHost.Ⴍ).Color = ((DataPointCustomProperties)thirdSeries).Color;
                ((DataPointCustomProperties)chartHost.Ⴗ).BorderColor = ((PortfolioViewExposureSettings)portfolioViewSettings).RiskColor;
                ((DataPointCustomProperties)chartHost.Ⴗ).Color = Color.FromArgb((portfolioViewSettings as PortfolioViewExposureSettings).RiskTransparency, ((PortfolioViewExposureSettings)portfolioViewSettings).RiskColor);
                ((DataPointCustomProperties)chartHost.Ⴄ).BorderColor = ((DataPointCustomProperties)chartHost.Ⴗ).BorderColor;
                ((DataPointCustomProperties)chartHost.Ⴄ).Color = ((DataPointCustomProperties)chartHost.Ⴗ).Color;
                ((DataPointCustomProperties)chartHost.Ⴅ).LabelForeColor = accentColor;
                ((DataPointCustomProperties)chartHost.Ⴈ).LabelForeColor = accentColor;
                ((DataPointCustomProperties)thirdSeries).LabelForeColor = accentColor;
                ((DataPointCustomProperties)dataSeries).LabelForeColor = accentColor;
                ((DataPointCustomProperties)dataSeries2).LabelForeColor = accentColor;
                ((DataPointCustomProperties)chartHost.Ⴍ).LabelForeColor = accentColor;
                ((DataPointCustomProperties)chartHost.Ⴗ).LabelForeColor = accentColor;
                ((DataPointCustomProperties)chartHost.Ⴄ).LabelForeColor = accentColor;
                // Custom labels on the X axis of both chart areas take accentColor. Null entries
                // are skipped so that a gap in the collection does not raise a
                // NullReferenceException partway through the styling.
                foreach (CustomLabel customLabel in chartHost.Ⴜ.ChartAreas[0].AxisX.CustomLabels)
                {
                    if (customLabel != null)
                    {
                        customLabel.ForeColor = accentColor;
                    }
                }
                foreach (CustomLabel customLabel2 in chartHost.Ⴜ.ChartAreas[1].AxisX.CustomLabels)
                {
                    if (customLabel2 != null)
                    {
                        customLabel2.ForeColor = accentColor;
                    }
                }
                // Every title in chartHost.Ⴜ.Titles gets accentColor here, including any title
                // that was not colored earlier.
                foreach (Title title in chartHost.Ⴜ.Titles)
                {
                    if (title != null)
                    {
                        title.ForeColor = accentColor;
                    }
                }
                // This must run after the title loop, or the loop would overwrite it. The second
                // title gets accentColor with alpha 32, so an opaque white accent
                // (255,255,255,255) becomes (32,255,255,255), a faint version of the other titles.
                // It also needs at least two titles to exist.
                chartHost.Ⴜ.Titles[1].ForeColor = Color.FromArgb(32, accentColor);
            }
        }
    }
}
