/*
 * Derives a chart's title text and colors from the current strategy context. RefreshStrategyData
 * runs only when a context with a user-defined main underlying exists: it builds an open-interest
 * database into dragState, reads the last price and update time through ref arguments, and formats
 * that price into defaultTitle. ApplyChartTheme takes colors from the strategy's payoff template
 * and applies them to the titles, the first series, the drag marker, the status label and the
 * expiry strip line. BlendColors averages two colors channel by channel for the series fills.
 */
namespace OpenInterestCharts {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms.DataVisualization.Charting;
    using galdaLio;
    using galdaLio.Strategies;
    using IxroLio.OpenInterest.Resources;
    using IxroLio.UI;
    using OpenInterest;
    using ChartView = IxroLio.OpenInterest.Views.CtlViewOpenInterest;

    internal sealed partial class OpenInterestChartPart : AbstractPartControl {

        void RefreshStrategyData(StrategyContext context) {
            // Starts at zero so the title still gets a value if the price read leaves it
            // unchanged; when the context or underlying is null nothing is touched, and the
            // previous database and title stay in place.
            double price = 0;
            if (context != null) {
                if (context.UserDefinedMainUnderlying != null) {
                    dragState.Database = new OpenInterestByExpiryDB(CtlViewOpenInterest.ControlHelpers.GetSymbolSelection<Security>(context.UserDefinedMainUnderlying, '˗', 690));
                    // The timestamp and price are passed by ref so one call can update both; the
                    // price is then used for the title below.
                    CtlTradingClassExpiry.AssemblyResolver.ReadLastPrice<OpenInterestDB>(dragState.Database, ref dragState.LastUpdate, ref price, 448, 'Ǿ');
                    // When the second symbol lookup gives a result, the symbol formats its own
                    // price; otherwise the price is formatted with a resource-supplied format
                    // string and the invariant culture, so the title does not depend on the user's
                    // locale.
                    defaultTitle = CtlViewOpenInterest.ControlHelpers.GetSymbolSelection<Security>(context.UserDefinedMainUnderlying, 'Ð', 181) != null ? context.UserDefinedMainUnderlying.Symbol.GetPriceString(price) : price.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787434, null, 1), System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }
        public void ApplyChartTheme() {
            Title title;
            IEnumerator<Title> titles;

            if (strategy != null) {
                // The whole theme is skipped when no payoff template is found, so every later
                // template access can assume one exists.
                if (CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, '5', 62) != null) {
                    CtlTradingClassExpiry.ApplyPayoffToChart<PayoffChartTemplate, Chart>(CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, 'Ƿ', 508), this.chart, 175, 210);
                    // The enumerator is walked by hand, and the finally block disposes it even if
                    // setting a color throws, just as foreach would.
                    titles = CtlViewOpenInterest.ControlHelpers.GetChartTitles<Chart>(this.chart, 'ǖ', 'Ǐ').GetEnumerator();
                    try {
                        while (titles.MoveNext()) {
                            title = titles.Current;
                            if (title != null) {
                                CtlViewOpenInterest.ControlHelpers.SetTitleForeColor<Title>(title, ChartView.CreateColor(64, CtlTradingClassExpiry.SelectSeriesColor<PayoffChartTemplate>(CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, '̺', 817), '@', '\u000B'), '˱', '˪'), '\u0082', 154);
                            }
                        }
                    } finally {
                        if (titles != null) {
                            titles.Dispose();
                        }
                    }
                    // This must run after the loop, because the loop gives every title the derived
                    // color and this line then returns the first title to the plain series color;
                    // it assumes at least one title exists.
                    CtlViewOpenInterest.ControlHelpers.SetTitleForeColor<Title>(CtlViewOpenInterest.ControlHelpers.GetChartTitles<Chart>(this.chart, '\u009A', '\u0083')[0], CtlTradingClassExpiry.SelectSeriesColor<PayoffChartTemplate>(CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, '̝', 790), '̎', 'ͅ'), '2', 42);
                    ChartView.ApplyPointColors<DataPointCustomProperties>(ChartView.GetChartSeries<Chart>(this.chart, 852, '̴')[0], BlendColors(CtlTradingClassExpiry.SelectSeriesColor<PayoffChartTemplate>(CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, 'Ą', 271), 'Ȱ', 'ɼ'), CtlTradingClassExpiry.SelectSeriesColor<PayoffChartTemplate>(CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, '\u0090', 155), 'i', '\'')), 154, 'ç');
                    ChartView.GetChartSeries<Chart>(this.chart, 406, 'Ƕ')[0].BackSecondaryColor = BlendColors(CtlTradingClassExpiry.SelectSeriesColor<PayoffChartTemplate>(CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, 'Ϫ', 993), 'ɼ', 'ȱ'), CtlTradingClassExpiry.SelectSeriesColor<PayoffChartTemplate>(CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, '<', 55), '\u0085', 'Ê'));
                    this.chart.Series[0].BorderColor = strategy.PayoffTemplate.ForegroundColor;
                    if (dragState.Marker != null) {
                        dragState.Marker.BackColor = strategy.PayoffTemplate.ForegroundColor;
                        dragState.Marker.BorderColor = strategy.PayoffTemplate.ForegroundColor;
                        dragState.Marker.ForeColor = strategy.PayoffTemplate.ForegroundColor;
                    }
                    // BlendColors can average alpha below 255, so the label takes the series'
                    // secondary color forced fully opaque to keep the text solid.
                    statusLabel.ForeColor = Color.FromArgb(255, this.chart.Series[0].BackSecondaryColor);
                    if (expiryStripLine != null) {
                        expiryStripLine.BorderColor = strategy.PayoffTemplate.ForegroundColor;
                    }
                }
            }
        }
        /// <summary>
        /// Averages each channel of the two colors. For example, blue values 10 and 15 give 12.5,
        /// which Math.Round's default to-even rounding turns into 12. The average of two values
        /// from 0 to 255 stays in that range, so Color.FromArgb accepts it.
        /// </summary>
        Color BlendColors(Color first, Color second) {
            int alpha = (int)CtlTradingClassExpiry.ApplyRounding((CtlViewOpenInterest.ControlHelpers.GetColorChannel(ref first, 481, 389) + CtlViewOpenInterest.ControlHelpers.GetColorChannel(ref second, 405, 497)) * 0.5, 828, '̽');
            int red = (int)CtlTradingClassExpiry.ApplyRounding((CtlViewOpenInterest.ControlHelpers.GetColorChannel(ref first, 766, 671) + CtlViewOpenInterest.ControlHelpers.GetColorChannel(ref second, 634, 539)) * 0.5, 154, '\u009B');
            int green = (int)Math.Round((CtlViewOpenInterest.ControlHelpers.GetColorChannel(ref first, 16, 114) + CtlViewOpenInterest.ControlHelpers.GetColorChannel(ref second, 348, 318)) * 0.5);
            int blue = (int)Math.Round((first.B + second.B) * 0.5);
            return Color.FromArgb(alpha, red, green, blue);
        }
    }
}
