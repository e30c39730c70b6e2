/*
 * Keeps the open interest chart in step with the current strategy. ApplyStrategyContext is the
 * entry point when the strategy changes: it moves itself onto the UI thread, stores the strategy,
 * shows or hides the open interest parts depending on the data feed, and ends by calling
 * RefreshChartStyle. RefreshChartStyle colours the titles, series, strip lines and markers from
 * the strategy's payoff template. UpdateOpenInterest loads the option pain data for the main
 * underlying and writes the last price into the chart's symbol text. Dispose stops and drops the
 * refresh timer and releases the markers and designer components.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.OpenInterest.Resources;
using IxroLio.UI;
using OpenInterest;

namespace OpenInterestCharts
{
    internal sealed partial class OpenInterestChartControl : AbstractPartControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is changed and then disposed before the field is cleared, so a second
                // Dispose call skips this block.
                if (refreshTimer != null)
                {
                    CtlTradingClassExpiry.AssemblyResolver.ChangeTimer<System.Threading.Timer>(refreshTimer, -1, -1, 33, 113);
                    CtlTradingClassExpiry.DisposeObject<System.Threading.Timer>(refreshTimer, 714, 653);
                    refreshTimer = null;
                }
                // Clearing both markers lets later style or format code skip them through its null
                // checks.
                priceMarker = null;
                chartView.ValueMarker = null;
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        private void ApplyStrategyContext(StrategyContext context)
        {
            // The method leaves without any change if either check on this control reports true.
            if (IxroLio.OpenInterest.Views.CtlViewOpenInterest.IsControlUsable<Control>(this, 823, 806)
                || IxroLio.OpenInterest.Views.CtlViewOpenInterest.IsControlUsable<Control>(this, 38, 52))
            {
                return;
            }

            if (InvokeRequired)
            {
                // Calls from other threads are re-posted to the UI thread with the same context,
                // and the return stops the rest from running on the calling thread.
                CtlTradingClassExpiry.InvokeDelegate<Control, Delegate>(this, new MethodInvoker(() => ApplyStrategyContext(context)), 87, 'O');
                return;
            }

            // Passing the strategy already held is a no-op, so no redraw or restyle happens.
            if (context == strategy)
            {
                return;
            }

            base.Strategy = context;

            // The feed-dependent setup needs a main underlying that has a symbol; without one,
            // only the base strategy is set and RefreshChartStyle still runs.
            if (context != null
                && CtlTradingClassExpiry.AssemblyResolver.GetMainUnderlying<StrategyContext>(context, '̜', '̓') != null
                && CtlTradingClassExpiry.AssemblyResolver.GetUnderlyingSymbol<Underlying>(CtlTradingClassExpiry.AssemblyResolver.GetMainUnderlying<StrategyContext>(context, '^', '\u0001'), 375, 319) != null)
            {
                // Stays false when no data feed resolves, which hides the menu item and titles 2
                // and 3.
                bool openInterestSupported = false;
                IDataFeed dataFeed = IxroLio.OpenInterest.Views.CtlViewOpenInterest.ResolveDataFeed<SymbolSelection>(
                    CtlViewOpenInterest.ControlHelpers.GetSymbolSelection<Security>(CtlTradingClassExpiry.AssemblyResolver.GetMainUnderlying<StrategyContext>(context, '̗', '͈'), 'İ', 341),
                    994, 1021) as IDataFeed;

                if (dataFeed != null)
                {
                    // Open interest support is read from the feed's configured feature flags.
                    openInterestSupported = CtlTradingClassExpiry.AssemblyResolver.HasFlag<Enum, Enum>(dataFeed.CONFIG.Features, DatafeedFeatures.OpenInterest, '¤', 216);
                }

                CtlTradingClassExpiry.AssemblyResolver.SetItemVisible<ToolStripItem>(contextMenuItem, openInterestSupported, 834, 841);
                // Titles 2 and 3 are shown together with the context menu item, so all three
                // follow the same flag.
                CtlViewOpenInterest.ControlHelpers.SetTitleVisible<Title>(CtlViewOpenInterest.ControlHelpers.GetChartTitles<Chart>(chartView.ChartView, 'ʳ', 'ʪ')[2], openInterestSupported, 'Ș', 535);
                CtlViewOpenInterest.ControlHelpers.SetTitleVisible<Title>(CtlViewOpenInterest.ControlHelpers.GetChartTitles<Chart>(chartView.ChartView, 'ʐ', 'ʉ')[3], openInterestSupported, 'Ĕ', 283);
                // Title 1 always shows the main underlying's name, whether or not open interest is
                // supported.
                CtlViewOpenInterest.ControlHelpers.GetChartTitles<Chart>(chartView.ChartView, '̙', '̀')[1].Text =
                    CtlTradingClassExpiry.AssemblyResolver.GetMainUnderlying<StrategyContext>(context, 'Ŕ', 'ċ').Name;

                // Set after a new underlying is applied so that drawing starts over rather than
                // updating parts of the chart.
                m_fullRedrawRequired = true;

                if (priceMarker != null)
                {
                    // The format is a resource prefix followed by the underlying's price decimal
                    // digit count; for example, a count of 2 appends "2".
                    priceMarker.Format = CtlTradingClassExpiry.DecodeResourceString(1116786876, null, 2)
                        + strategy.UserDefinedMainUnderlying.PriceDecimalDigits.ToString();
                }

                if (chartView.ValueMarker != null)
                {
                    // The value marker gets its format from a different resource prefix, followed
                    // by the same digit count.
                    chartView.ValueMarker.Format = CtlTradingClassExpiry.DecodeResourceString(1116786873, null, 7)
                        + strategy.UserDefinedMainUnderlying.PriceDecimalDigits.ToString();
                }
            }

            // Runs on every accepted context; RefreshChartStyle returns early when there is no
            // strategy or payoff template.
            RefreshChartStyle();
        }

        private void UpdateOpenInterest(StrategyContext context)
        {
            // Without a context or main underlying, the existing option pain data and symbol text
            // are left unchanged.
            if (context == null || CtlTradingClassExpiry.AssemblyResolver.GetMainUnderlying<StrategyContext>(context, '"', '}') == null)
            {
                return;
            }

            // Each call builds a new option pain database for the main underlying's symbol
            // selection and replaces the previous one.
            optionPainDb = new OpenInterestOptionPainDB(
                CtlViewOpenInterest.ControlHelpers.GetSymbolSelection<Security>(CtlTradingClassExpiry.AssemblyResolver.GetMainUnderlying<StrategyContext>(context, '\u0092', 'Í'), 'ʳ', 726));

            // Starts at 0 and is passed by reference with lastUpdate, so it stays 0 if the read
            // does not write it.
            double price = 0;
            CtlTradingClassExpiry.AssemblyResolver.ReadLastPrice<OpenInterestDB>(optionPainDb, ref lastUpdate, ref price, 170, '\u0094');

            // When the selection compared with null is equal, the underlying's symbol formats the
            // price. Otherwise the price is formatted with a resource format string under the
            // invariant culture.
            chartView.Symbol = CtlViewOpenInterest.ControlHelpers.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(
                    CtlViewOpenInterest.ControlHelpers.GetSymbolSelection<Security>(CtlTradingClassExpiry.AssemblyResolver.GetMainUnderlying<StrategyContext>(context, 'ǩ', 'ƶ'), '˼', 665),
                    null, 678, 714)
                ? context.UserDefinedMainUnderlying.Symbol.GetPriceString(price)
                : price.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787436, null, 7), CultureInfo.InvariantCulture);
        }

        public void RefreshChartStyle()
        {
            // Every colour below comes from the payoff template, so styling is skipped entirely
            // without one.
            if (strategy == null || CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, 'Ɋ', 577) == null)
            {
                return;
            }

            // The template is applied to the chart first, and the specific colours set below then
            // override it.
            CtlTradingClassExpiry.ApplyPayoffToChart<PayoffChartTemplate, Chart>(CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, 'ȥ', 558), chartView.ChartView, 373, 264);

            // Each non-null title gets a colour built from 64 and a series colour taken from the
            // template.
            foreach (Title title in CtlViewOpenInterest.ControlHelpers.GetChartTitles<Chart>(chartView.ChartView, 'ʟ', 'ʆ'))
            {
                if (title != null)
                {
                    CtlViewOpenInterest.ControlHelpers.SetTitleForeColor<Title>(
                        title,
                        IxroLio.OpenInterest.Views.CtlViewOpenInterest.CreateColor(64, CtlTradingClassExpiry.SelectSeriesColor<PayoffChartTemplate>(CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, 'ɱ', 634), 'Ǽ', 'Ʒ'), 'ʠ', 'ʻ'),
                        ' ', 56);
                }
            }

            // Title 0 then gets the series colour directly, replacing the value the loop gave it.
            CtlViewOpenInterest.ControlHelpers.SetTitleForeColor<Title>(
                CtlViewOpenInterest.ControlHelpers.GetChartTitles<Chart>(chartView.ChartView, '̰', '̩')[0],
                CtlTradingClassExpiry.SelectSeriesColor<PayoffChartTemplate>(CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, 'U', 94), '͵', '̾'),
                'Ͳ', 874);

            // Point colours are applied to series 0 and 1 of the chart's series collections, each
            // with its own colour taken from the template.
            IxroLio.OpenInterest.Views.CtlViewOpenInterest.ApplyPointColors<DataPointCustomProperties>(
                IxroLio.OpenInterest.Views.CtlViewOpenInterest.GetChartSeries<Chart>(chartView.ChartView, 285, 'Ž')[0],
                CtlTradingClassExpiry.SelectSeriesColor<PayoffChartTemplate>(CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, 'ʠ', 683), 'ί', 'ϣ'),
                599, 'Ȫ');
            IxroLio.OpenInterest.Views.CtlViewOpenInterest.ApplyPointColors<DataPointCustomProperties>(
                IxroLio.OpenInterest.Views.CtlViewOpenInterest.GetChartSeries<Chart>(chartView.ChartView, 158, 'þ')[0],
                CtlTradingClassExpiry.SelectSeriesColor<PayoffChartTemplate>(CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, '\'', 44), 'ʌ', 'ˁ'),
                929, 'ϟ');
            IxroLio.OpenInterest.Views.CtlViewOpenInterest.ApplyPointColors<DataPointCustomProperties>(
                IxroLio.OpenInterest.Views.CtlViewOpenInterest.GetChartSeries<Chart>(chartView.ChartView, 355, 'ă')[1],
                CtlTradingClassExpiry.SelectSeriesColor<PayoffChartTemplate>(CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, 'Ǝ', 389), '\u038B', 'υ'),
                17, 'l');
            IxroLio.OpenInterest.Views.CtlViewOpenInterest.ApplyPointColors<DataPointCustomProperties>(
                IxroLio.OpenInterest.Views.CtlViewOpenInterest.GetChartSeries<Chart>(chartView.ChartView, 100, '\u0004')[1],
                CtlTradingClassExpiry.SelectSeriesColor<PayoffChartTemplate>(CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, 'ˠ', 747), 'Θ', 'ϗ'),
                64, '>');
            IxroLio.OpenInterest.Views.CtlViewOpenInterest.ApplyPointColors<DataPointCustomProperties>(
                IxroLio.OpenInterest.Views.CtlViewOpenInterest.GetChartSeries<Chart>(chartView.ChartView, 898, 'Ϣ')[0],
                CtlTradingClassExpiry.SelectSeriesColor<PayoffChartTemplate>(CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, 'ŭ', 358), 'ɽ', 'ȶ'),
                323, 'ļ');
            IxroLio.OpenInterest.Views.CtlViewOpenInterest.ApplyPointColors<DataPointCustomProperties>(
                IxroLio.OpenInterest.Views.CtlViewOpenInterest.GetChartSeries<Chart>(chartView.ChartView, 312, 'Ř')[1],
                CtlTradingClassExpiry.SelectSeriesColor<PayoffChartTemplate>(CtlViewOpenInterest.ControlHelpers.GetPayoffTemplate<StrategyContext>(strategy, 'ƨ', 419), '\u009A', 'Ñ'),
                582, 'ȹ');

            Action<StripLine, Color> applyStripLineStyle = DelegateCache.Instance.ApplyStripLineStyle;
            applyStripLineStyle(chartView.ChartView.ChartAreas[0].AxisX.StripLines[0], strategy.PayoffTemplate.OpenInterestUnderlyingLast);
            applyStripLineStyle(chartView.ChartView.ChartAreas[0].AxisX.StripLines[1], strategy.PayoffTemplate.OpenInterestUnderlyingNetPrice);

            if (priceMarker != null)
            {
                priceMarker.BackgroundColor = strategy.PayoffTemplate.OpenInterestUnderlyingLast;
            }

            if (chartView.ValueMarker != null)
            {
                chartView.ValueMarker.BackgroundColor = strategy.PayoffTemplate.OpenInterestUnderlyingNetPrice;
            }

            // FromArgb(255, …) keeps the series colour's RGB but makes it fully opaque, so the
            // labels stay readable even if the series colour is translucent.
            chartView.NoteLabel.ForeColor = Color.FromArgb(255, chartView.ChartView.Series[0].BackSecondaryColor);
            infoLabel.ForeColor = Color.FromArgb(255, chartView.ChartView.Series[1].BackSecondaryColor);

            if (chartView.CenterLine != null)
            {
                // The centre line is optional and uses the template's foreground colour.
                chartView.CenterLine.BorderColor = strategy.PayoffTemplate.ForegroundColor;
            }
        }
    }
}
