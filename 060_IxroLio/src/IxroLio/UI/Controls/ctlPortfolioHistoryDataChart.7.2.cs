/*
 * Recolours the portfolio history chart, its colour scheme and its info panel from the user's
 * template settings. ApplyHistoryDataSettings reads the template from the strategy's preferences
 * and acts only when it is a PortfolioViewHistoryDataSettings. It then sets the colours of the
 * legends, titles, axes, grids, labels, strip lines and series borders, and finally hands the
 * currency symbol and the template to the info panel. It works on fields shared across the partial
 * class: strategy, colorScheme, chart, the series fields, baselineStripLine and infoPanel.
 */
namespace IxroLio.UI.Controls
{
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Windows.Forms.DataVisualization.Charting;
    using calneVo;
    using zalneBex;
    using galdaLio;
    using galdaLio.Portfolio;
    using beeUI;
    using IxroLio.UI.Forms;
    using IxroLio.UI.Forms.Chain;
    using IxroLio.UI.Forms.Security_Editors;
    using IxroLio.UI.Forms.Securities;
    using IxroLio.UI.Resources;

    public partial class ctlPortfolioHistoryDataChart : AbstractPartControl
    {
        /// <summary>
        /// If there is no strategy, no preferences, or a template of another type, the method
        /// returns without changing anything.
        /// </summary>
        private void ApplyHistoryDataSettings() {
            if (strategy != null && strategy.AspectsProviderPreferences != null) {
                object settingsBase = strategy.AspectsProviderPreferences.UserTemplateSettings;
                // The as-cast gives null for any other template type, so the check below skips all
                // recolouring instead of throwing.
                PortfolioViewHistoryDataSettings settings1 = settingsBase as PortfolioViewHistoryDataSettings;
                if (settings1 != null) {
                    colorScheme.TextColor = settings1.ForegroundColor;
                    colorScheme.GridColor = settings1.GridColor;
                    colorScheme.BackColor = settings1.Background;
                    colorScheme.AlternateBackColor = settings1.AlternateBackground;
                    chart.BackColor = settings1.Background;
                    chart.BorderlineColor = settings1.BorderColor;
                    // The indexing expects at least two legends, one title and one chart area;
                    // fewer would throw here.
                    chart.Legends[0].ForeColor = settings1.ForegroundColor;
                    chart.Legends[1].ForeColor = settings1.ForegroundColor;

                    // Every title is first faded to alpha 32 (about 32/255 opacity), and only then
                    // is the first title reset to full colour. Reversing these steps would fade
                    // the main title too.
                    foreach (Title title in chart.Titles) {
                        title.ForeColor = Color.FromArgb(32, settings1.ForegroundColor);
                    }
                    chart.Titles[0].ForeColor = settings1.ForegroundColor;

                    ChartArea area = chart.ChartAreas[0];
                    area.AxisX.LineColor = settings1.ForegroundColor;
                    area.AxisX.LabelStyle.ForeColor = settings1.ForegroundColor;
                    area.AxisX.MajorGrid.LineColor = settings1.ForegroundColor;
                    area.AxisY.LineColor = settings1.ForegroundColor;
                    area.AxisY.LabelStyle.ForeColor = settings1.ForegroundColor;
                    area.AxisY.MajorGrid.LineColor = settings1.ForegroundColor;
                    area.AxisY2.LineColor = settings1.ForegroundColor;
                    area.AxisY2.LabelStyle.ForeColor = settings1.ForegroundColor;
                    area.AxisY2.MajorGrid.LineColor = settings1.ForegroundColor;
                    // Minor grids take their own colour. Only the X and primary Y axes set one;
                    // the secondary Y axis keeps its current minor grid colour.
                    area.AxisX.MinorGrid.LineColor = settings1.MinorGridColor;
                    area.AxisY.MinorGrid.LineColor = settings1.MinorGridColor;
                    area.AxisY.TitleForeColor = settings1.ForegroundColor;
                    area.AxisY2.TitleForeColor = settings1.ForegroundColor;

                    foreach (CustomLabel label in area.AxisX.CustomLabels) {
                        if (label != null) {
                            label.ForeColor = settings1.ForegroundColor;
                        }
                    }
                    // Strip lines read colorScheme.TextColor, which was set to ForegroundColor
                    // above, so this must come after that assignment.
                    foreach (StripLine stripLine in area.AxisY.StripLines) {
                        stripLine.BackColor = colorScheme.TextColor;
                        stripLine.BorderColor = colorScheme.TextColor;
                    }
                    foreach (StripLine stripLine in area.AxisY2.StripLines) {
                        stripLine.BackColor = colorScheme.TextColor;
                        stripLine.BorderColor = colorScheme.TextColor;
                    }

                    atNowSeries.Color = settings1.AtNow;
                    thirdSeries.Color = settings1.UnRealized;
                    // This runs after the strip line loops, so if the baseline is in either axis's
                    // collection it ends up with the crosshair colour.
                    baselineStripLine.BackColor = settings1.CrosshairColor;
                    baselineStripLine.BorderColor = settings1.CrosshairColor;
                    // The primary and secondary series share one border colour,
                    // AtNowPlusUnAccounted.
                    SetBorderColor(primarySeries, settings1.AtNowPlusUnAccounted, 255);
                    SetBorderColor(secondarySeries, settings1.AtNowPlusUnAccounted, 255);
                    SetBorderColor(atNowSeries, settings1.AtNow, 255);
                    SetBorderColor(thirdSeries, settings1.UnRealized, 255);
                    SetBorderColor(benchmarkSeries, settings1.Realized, 255);
                    SetBorderColor(colorScheme.CommitmentSeries, settings1.Commitment, 255);
                    SetBorderColor(colorScheme.ValueAtRiskSeries, settings1.ValueAtRisk, 255);
                    SetBorderColor(colorScheme.MarkToMarketSeries, settings1.MarkToMarket, 255);
                    SetBorderColor(deltaSeries, settings1.DeltaColor, 255);
                    SetBorderColor(colorScheme.GammaSeries, settings1.GammaColor, 255);
                    SetBorderColor(colorScheme.ThetaSeries, settings1.ThetaColor, 255);
                    SetBorderColor(colorScheme.VegaSeries, settings1.VegaColor, 255);
                    SetBorderColor(rhoSeries, settings1.RhoColor, 255);

                    // The symbol starts empty, then takes the strategy's own symbol, and is then
                    // overridden by the exchange info when that is present.
                    string currencySymbol = string.Empty;
                    if (strategy != null) {
                        currencySymbol = strategy.CurrencySymbol;
                        if (strategy.MonetaryExchangeInfo != null) {
                            currencySymbol = strategy.MonetaryExchangeInfo.CurrencySymbol;
                        }
                    }
                    // The symbol is set on the panel before the template is applied to it.
                    infoPanel.CurrencySymbol = currencySymbol;
                    infoPanel.ApplyTemplate(settings1);
                }
            }
        }
    }
}
