using System.Collections.Generic;
using System.Reflection;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using Tests.ChartOnFeedBars;
using Xunit;

namespace Tests.HeatmapStyle
{
    /// <summary>
    /// The chart opened on feed bars, switched to the heatmap price style, then given one market-depth update by the
    /// feed's depth event: the style's renderer fills each depth level's cell over the last bar in the style's colours,
    /// and its price range takes in the book's levels, so the chart's scale fits them.
    /// </summary>
    public class HeatmapStyleTests
    {
        [Fact]
        public void Heatmap_style_draws_the_fed_market_depth()
        {
            ChartOpensOnFeedBarsTests.WithChart(30, (form, ctl) =>
            {
                StockChartControl chart = ctl.StockChartX1;
                // The feed raises one book for the chart's symbol: bids 129 and 128, asks 131 and 132.
                ShowHeatmapAndFeedBook(ctl, 132);

                var parameters = (Dictionary<PriceStyleEnum, PriceStyleParameters>)typeof(StockChartControl)
                    .GetField("priceStyleParameters", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chart);
                var style = parameters.TryGetValue(PriceStyleEnum.psHeatmap, out var p) ? (HeatmapParameters)p : new HeatmapParameters();
                using (var bmp = new System.Drawing.Bitmap(chart.Width, chart.Height))
                {
                    chart.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, chart.Width, chart.Height));
                    // The best bid line runs at 129, the best ask line at 131, in the style's line colours.
                    Assert.True(RowHolds(bmp, chart.GetYPixel(0, 129), style.BestBidLineColor.ToGDIColor()));
                    Assert.True(RowHolds(bmp, chart.GetYPixel(0, 131), style.BestAskLineColor.ToGDIColor()));
                }
            });
        }

        [Fact]
        public void Heatmap_style_scale_fits_the_fed_book()
        {
            ChartOpensOnFeedBarsTests.WithChart(30, (form, ctl) =>
            {
                StockChartControl chart = ctl.StockChartX1;
                // The book's outer ask, 200, lies far above the bars (highest high 132): the style's price range, which
                // the chart's scale takes from the series, takes in the book's levels.
                ShowHeatmapAndFeedBook(ctl, 200);
                double[] range = Tests.FootprintStyle.FootprintStyleTests.SeriesRange(chart);
                Assert.True(range[1] >= 200, range[0] + " " + range[1]);
            });
        }

        // Switches the chart to the heatmap price style, then the feed raises one book for the chart's symbol: bids 129
        // and 128, asks 131 and outerAsk.
        private static void ShowHeatmapAndFeedBook(miraFen.ctlChart ctl, double outerAsk)
        {
            StockChartControl chart = ctl.StockChartX1;
            // The layout of ctlChart's panels is in its hidden resources: the panels holding the chart are given the window.
            for (var c = chart.Parent; c != ctl; c = c.Parent)
                c.Dock = System.Windows.Forms.DockStyle.Fill;
            chart.PriceStyle = PriceStyleEnum.psHeatmap;
            chart.Refresh();
            System.Windows.Forms.Application.DoEvents();

            SymbolSelection symbol = ctl.GetChartSelection().SymbolSelection;
            var depth = new MarketDepth(symbol, 2);
            depth.BidOrders[0] = new MarketDepthItem(depth, 500, 129);
            depth.BidOrders[1] = new MarketDepthItem(depth, 10, 128);
            depth.AskOrders[0] = new MarketDepthItem(depth, 10, 131);
            depth.AskOrders[1] = new MarketDepthItem(depth, 10, outerAsk);
            object feed = AvailableDataFeeds.DataFeeds["ChartTestMetaStock"];
            FieldInfo depthEvent = feed.GetType().GetField("UpdateMarketDepthEvent", BindingFlags.Instance | BindingFlags.NonPublic);
            // The chart's series hooks the feed's depth event once its loaded bars are handed on (a queued step).
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (depthEvent.GetValue(feed) == null && watch.ElapsedMilliseconds < 10000)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            ((UpdateMarketDepthHandler)depthEvent.GetValue(feed)).Invoke(depth);
            chart.Refresh();
            System.Windows.Forms.Application.DoEvents();
        }

        private static bool RowHolds(System.Drawing.Bitmap bmp, int y, System.Drawing.Color color)
        {
            for (int row = System.Math.Max(0, y - 1); row <= System.Math.Min(bmp.Height - 1, y + 1); row++)
                for (int x = 0; x < bmp.Width; x++)
                    if (bmp.GetPixel(x, row).ToArgb() == color.ToArgb())
                        return true;
            return false;
        }
    }
}
