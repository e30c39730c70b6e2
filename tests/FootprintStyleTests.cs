using System;
using System.Reflection;
using DataFeed;
using StockChartDX;
using Tests.ChartOnFeedBars;
using Xunit;

namespace Tests.FootprintStyle
{
    /// <summary>
    /// The chart opened on feed bars, switched to the footprint price style, then given one trade print through the
    /// time-and-sales list of the chart's symbol: the trade becomes a footprint level of the bar before the last, and
    /// the style's renderer measures that level's cell when it draws (the half level height it records for the totals).
    /// The style's price range, which the chart's scale takes from the series, reaches a tick past the visible bars.
    /// </summary>
    public class FootprintStyleTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        [Fact]
        public void Footprint_style_draws_the_levels_of_a_traded_bar()
        {
            ChartOpensOnFeedBarsTests.WithChart(30, (form, ctl) =>
            {
                StockChartControl chart = ctl.StockChartX1;
                // The layout of ctlChart's panels is in its hidden resources: the panels holding the chart are given the window.
                for (var c = chart.Parent; c != ctl; c = c.Parent)
                    c.Dock = System.Windows.Forms.DockStyle.Fill;
                chart.PriceStyle = PriceStyleEnum.psCandleFootprint;
                chart.Refresh();
                System.Windows.Forms.Application.DoEvents();
                object renderer = typeof(StockChartControl).GetField("ActiveIndicator", Any).GetValue(chart);
                FieldInfo halfLevelHeight = renderer.GetType().GetField("halfLevelHeight", Any);
                // No trade yet: no bar has footprint levels, so no level was measured.
                Assert.Equal(0f, (float)halfLevelHeight.GetValue(renderer));

                // The chart's series hooks the time-and-sales list once its loaded bars are handed on (a queued step).
                FieldInfo tradeEvent = typeof(TimeAndSales).GetField("OnTradeAdded", Any);
                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (!Hooked((Delegate)tradeEvent.GetValue(null)) && watch.ElapsedMilliseconds < 10000)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                SymbolSelection symbol = ctl.GetChartSelection().SymbolSelection;
                var trade = new Tick(symbol, 128.0, DateTime.Now, 10, 0, 0, 0, 0);
                new TimeAndSales(symbol).AddTrade(trade, null);
                chart.Refresh();
                System.Windows.Forms.Application.DoEvents();

                Assert.True((float)halfLevelHeight.GetValue(renderer) > 0f);
            });
        }

        [Fact]
        public void Footprint_style_range_reaches_past_the_visible_bars()
        {
            ChartOpensOnFeedBarsTests.WithChart(30, (form, ctl) =>
            {
                StockChartControl chart = ctl.StockChartX1;
                chart.PriceStyle = PriceStyleEnum.psCandleFootprint;
                chart.Refresh();
                System.Windows.Forms.Application.DoEvents();
                double[] footprint = SeriesRange(chart);
                // The candle style's range over the same visible bars is their lowest low and highest high.
                chart.PriceStyle = PriceStyleEnum.psCandleChart;
                double[] candles = SeriesRange(chart);

                Assert.True(footprint[0] < candles[0]);
                Assert.True(footprint[1] > candles[1]);
            });
        }

        // The range the chart's price panel takes from its series (ChartObjectStore's scale calls the series' GetRange).
        internal static double[] SeriesRange(StockChartControl chart)
        {
            object panel = ((System.Collections.IList)typeof(StockChartControl).GetField("seriesList", Any).GetValue(chart))[0];
            var series = (System.Collections.IDictionary)panel.GetType().GetField("Indicators2", Any).GetValue(panel);
            foreach (object item in series.Values)
            {
                if (item.GetType().Name != "AverageTrueRangeIndicator")
                    continue;
                object[] args = { 0, 0, 0d, 0d };
                item.GetType().GetMethod("GetRange", Any).Invoke(item, args);
                return new[] { (double)args[2], (double)args[3] };
            }
            return null;
        }

        private static bool Hooked(Delegate handlers)
        {
            if (handlers == null)
                return false;
            foreach (Delegate d in handlers.GetInvocationList())
                if (d.Method.Name == "ProcessTimeAndSales")
                    return true;
            return false;
        }
    }
}
