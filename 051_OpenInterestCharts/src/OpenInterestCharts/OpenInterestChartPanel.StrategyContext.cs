/*
 * Keeps the open-interest chart panel in step with the current strategy context and its payoff
 * template. OnStrategyChanged moves itself onto the UI thread and stores the context. When the
 * context has a resolvable main underlying, it shows or hides the open-interest menu item and
 * titles depending on the data feed's features, and sets up the value-marker formats. Every call
 * that gets past the first check ends in RefreshChartElements, which recolours titles, series,
 * strip lines, markers and labels from the template. LoadOpenInterest separately creates the
 * strike database for the main underlying and builds titleText from its last price.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DataFeed.Datafeeds;
using DevComponents.DotNetBar;
using IxroLio.UI;
using calneVo;
using beeBaseItems.Properties;
using galdaLio.Strategies;
using galdaLio;
using beeUI;
using zalneBex;
using beeUI.UI3;
using OpenInterest;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.DataVisualization.Charting.Formulas;
using System.Globalization;
using galdaLio.Underlyings;
using beeTheoreticals.Universes;
using galdaLio.Strikes;
using ViewHelpers = IxroLio.OpenInterest.Views.CtlViewOpenInterest;
using ExpiryHelpers = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry;

namespace OpenInterestCharts
{
    internal sealed partial class OpenInterestChartPanel : AbstractPartControl
    {
        private void OnStrategyChanged(StrategyContext e)
        {
            if (ViewHelpers.IsControlUsable<Control>(this, 226, 240)) return;
            // Chart and menu properties may only be changed on the thread that owns the control,
            // so calls from other threads are re-run synchronously through Invoke and the original
            // call stops.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => OnStrategyChanged(e)));
                return;
            }
            // Only a context that differs from the current one is stored, so repeated
            // notifications with the same context do not reset the base property.
            if (e != strategy)
                base.Strategy = e;
            if (e != null && e.UserDefinedMainUnderlying != null && ExpiryHelpers.AssemblyResolver.GetUnderlyingSymbol<Underlying>(e.UserDefinedMainUnderlying, 966, 910) != null)
            {
                bool supported = false;
                // The feed is found from the main underlying's symbol. If no feed is found,
                // supported stays false and the open-interest template item and titles 2 and 3 are
                // hidden.
                IDataFeed feed = (IDataFeed)ViewHelpers.ResolveDataFeed<SymbolSelection>(e.UserDefinedMainUnderlying.Symbol, 306, 301);
                if (feed != null)
                    supported = feed.CONFIG.Features.HasFlag(DatafeedFeatures.OpenInterest);
                chartView.ApplyTemplateMenuItem.Visible = supported;
                chartView.Chart.Titles[2].Visible = supported;
                chartView.Chart.Titles[3].Visible = supported;
                chartView.Chart.Titles[0].Text = e.UserDefinedMainUnderlying.Name;
                // A usable context makes the next draw rebuild everything, and the markers take its
                // underlying's decimals (inside this test, as the twin charts have it: the view sets a
                // null strategy on a fresh panel).
                m_fullRedrawRequired = true;
                // The format is "N" plus the underlying's price decimals. For example, with 2
                // decimals the format is "N2", so 1234.567 is shown as 1,234.57.
                if (valueMarker != null)
                    valueMarker.Format = "N" + strategy.UserDefinedMainUnderlying.PriceDecimalDigits;
                if (chartView.SecondaryMarker != null)
                    chartView.SecondaryMarker.Format = "N" + strategy.UserDefinedMainUnderlying.PriceDecimalDigits;
            }
            // Colours are refreshed even when the context is null or has no usable underlying.
            // RefreshChartElements then returns early if it has no strategy or template.
            RefreshChartElements();
        }
        private void LoadOpenInterest(StrategyContext e)
        {
            if (e == null) return; 
            if (e.UserDefinedMainUnderlying == null) return; 
            Security main = e.UserDefinedMainUnderlying;
            // A new database object is created on every call, which replaces the one the chart
            // view held before.
            chartView.Database = new OpenInterestByStrikeDB(main.Symbol);
            double last = 0;
            // The last price and the update time are both returned through ref arguments. last
            // starts at 0, so it is still 0 if the reader does not set it.
            ExpiryHelpers.AssemblyResolver.ReadLastPrice<OpenInterestDB>(chartView.Database, ref chartView.LastUpdate, ref last, 185, '\u0087');
            // If the symbol is missing, the plain invariant "N" format is used, which gives two
            // decimals: 1234.5 becomes "1,234.50".
            titleText = main.Symbol != null ? e.UserDefinedMainUnderlying.Symbol.GetPriceString(last) : last.ToString("N", CultureInfo.InvariantCulture);
        }
        public void RefreshChartElements()
        {
            if (strategy == null) return;
            if (strategy.PayoffTemplate == null) return;
            // The template is applied first, so the explicit colour settings below take precedence
            // over whatever it set.
            ExpiryHelpers.ApplyPayoffToChart<PayoffChartTemplate, Chart>(strategy.PayoffTemplate, chartView.Chart, 691, 718);

            foreach (Title r in chartView.Chart.Titles)
                if (r is Title)
                    (r as Title).ForeColor = System.Drawing.Color.FromArgb(64, ExpiryHelpers.SelectSeriesColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u01A8', '\u01E3'));

            chartView.Chart.Titles[1].ForeColor = ExpiryHelpers.SelectSeriesColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u01AF', '\u01E4');

            ViewHelpers.ApplyPointColors<DataPointCustomProperties>(chartView.Chart.Series[0], ExpiryHelpers.SelectSeriesColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u0223', '\u026F'), 532, '\u0269');
            ViewHelpers.ApplyPointColors<DataPointCustomProperties>(chartView.Chart.Series[0], ExpiryHelpers.SelectSeriesColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u0242', '\u020F'), 797, '\u0363');
            ViewHelpers.ApplyPointColors<DataPointCustomProperties>(chartView.Chart.Series[1], ExpiryHelpers.SelectSeriesColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u0312', '\u035C'), 617, '\u0214');
            ViewHelpers.ApplyPointColors<DataPointCustomProperties>(chartView.Chart.Series[1], ExpiryHelpers.SelectSeriesColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u03BF', '\u03F0'), 708, '\u02BA');
            ViewHelpers.ApplyPointColors<DataPointCustomProperties>(chartView.Chart.Series[0], ExpiryHelpers.SelectSeriesColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u038E', '\u03C5'), 928, '\u03DF');
            ViewHelpers.ApplyPointColors<DataPointCustomProperties>(chartView.Chart.Series[1], ExpiryHelpers.SelectSeriesColor<PayoffChartTemplate>(strategy.PayoffTemplate, '\u03BF', '\u03F4'), 202, '\u00B5');

            Action<StripLine, Color> action = (a, c) => { a.BackColor = c; };
            action(chartView.Chart.ChartAreas[0].AxisX.StripLines[0], strategy.PayoffTemplate.OpenInterestUnderlyingLast);
            action(chartView.Chart.ChartAreas[0].AxisX.StripLines[1], strategy.PayoffTemplate.OpenInterestUnderlyingNetPrice);

            if (valueMarker != null)
                valueMarker.BackgroundColor = strategy.PayoffTemplate.OpenInterestUnderlyingLast;

            if (chartView.SecondaryMarker != null)
                chartView.SecondaryMarker.BackgroundColor = strategy.PayoffTemplate.OpenInterestUnderlyingNetPrice;

            // FromArgb(255, …) makes the series colour fully opaque, so the labels stay readable
            // even if the series colour has transparency.
            chartView.baseLabel.ForeColor = System.Drawing.Color.FromArgb(255, chartView.Chart.Series[0].BackSecondaryColor);
            statusLabel.ForeColor = System.Drawing.Color.FromArgb(255, chartView.Chart.Series[1].BackSecondaryColor);

            if (stripLine != null)
                stripLine.BorderColor = strategy.PayoffTemplate.ForegroundColor;
        }

    }

}
