using System.Collections.Generic;
using System.Reflection;
using StockChartDX;
using Tests.ChartOnFeedBars;
using Xunit;

namespace Tests.CandleVolumeStyle
{
    /// <summary>
    /// The chart opened on feed bars, switched to the candle-volume price style: the style's renderer lays the bars out
    /// by volume (the x it gives each bar is the one the chart reports for it) and fills each rising bar's body in the
    /// style's up colour.
    /// </summary>
    public class CandleVolumeStyleTests
    {
        [Fact]
        public void Candle_volume_style_draws_the_feed_bars()
        {
            ChartOpensOnFeedBarsTests.WithChart(30, (form, ctl) =>
            {
                StockChartControl chart = ctl.StockChartX1;
                // The layout of ctlChart's panels is in its hidden resources: the panels holding the chart are given the window.
                for (var c = chart.Parent; c != ctl; c = c.Parent)
                    c.Dock = System.Windows.Forms.DockStyle.Fill;
                chart.PriceStyle = PriceStyleEnum.psCandleVolume;
                chart.Refresh();
                System.Windows.Forms.Application.DoEvents();
                var parameters = (Dictionary<PriceStyleEnum, PriceStyleParameters>)typeof(StockChartControl)
                    .GetField("priceStyleParameters", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chart);
                var up = ((CandlesVolumeParameters)parameters[PriceStyleEnum.psCandleVolume]).UpColor.ToGDIColor();

                // Bar 20 opens at 120 and closes at 121 (above bar 19's close): its body holds 120.5 in the up colour.
                int x = chart.GetXPixel(20), y = chart.GetYPixel(0, 120.5);
                Assert.InRange(x, 1, chart.Width - 1);
                Assert.InRange(y, 1, chart.Height - 1);
                using (var bmp = new System.Drawing.Bitmap(chart.Width, chart.Height))
                {
                    chart.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, chart.Width, chart.Height));
                    Assert.Equal(up.ToArgb(), bmp.GetPixel(x, y).ToArgb());
                }
            });
        }
    }
}
