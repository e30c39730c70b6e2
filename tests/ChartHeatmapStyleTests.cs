using System;
using System.Reflection;
using StockChartDX;
using Tests.ChartOnFeedBars;
using Xunit;

namespace Tests.ChartHeatmapStyle
{
    /// <summary>
    /// The chart opened on feed bars and switched to the heatmap price style takes a market-depth subscription for its
    /// series; switched on to the candle style, the outgoing heatmap renderer gives it back, so the series stops taking
    /// the feed's books in.
    /// </summary>
    public class HeatmapStyleLeavesDepthTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void Leaving_the_heatmap_style_gives_back_the_depth_subscription()
        {
            ChartOpensOnFeedBarsTests.WithChart(30, (form, ctl) =>
            {
                StockChartControl chart = ctl.StockChartX1;
                for (var c = chart.Parent; c != ctl; c = c.Parent)
                    c.Dock = System.Windows.Forms.DockStyle.Fill;
                chart.PriceStyle = PriceStyleEnum.psHeatmap;
                chart.Refresh();
                System.Windows.Forms.Application.DoEvents();

                object heatmap = typeof(StockChartControl).GetField("ActiveIndicator", Any).GetValue(chart);
                object series = heatmap.GetType().GetField("Owner", Any).GetValue(heatmap);
                Assert.NotNull(series);
                Assert.Equal(1L, Subscribers(series));

                chart.PriceStyle = PriceStyleEnum.psCandleChart;
                chart.Refresh();
                System.Windows.Forms.Application.DoEvents();
                Assert.Equal(0L, Subscribers(series));
            });
        }

        // The series' count of market-depth subscribers, which its depth handler reads before it takes a book in.
        private static long Subscribers(object series)
        {
            object settings = series.GetType().GetField("_settings", Any).GetValue(series);
            return (long)settings.GetType().GetField("StartTicks", Any).GetValue(settings);
        }
    }
}
