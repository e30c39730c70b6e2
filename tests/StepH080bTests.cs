using System;
using System.Reflection;
using StockChartDX;
using Tests.StepQ27;
using Xunit;

namespace Tests.StepH080b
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

    /// <summary>
    /// The TPO price style over half-hour bars of a day: the profile's point of control by volume (drawn as its volume
    /// line) is the middle of the price level that took the most volume, not the day's last close.
    /// </summary>
    public class TpoVolumePointOfControlTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void Tpo_profile_puts_its_volume_point_of_control_at_the_level_of_most_volume()
        {
            Type provider = typeof(StockChartControl).Assembly.GetType("Charting.ChartTooltipProvider");
            provider.GetField("PrimaryLabel", Any).SetValue(null, "ABCDEFGHIJKLMNOPQRSTUVWXYZ");
            // Day 1 is partial and skipped; day 3 is the open profile. Day 2: a bar's volume goes to its highest level,
            // so level 105 (bar C, 5000) takes the most; the day closes at 102.
            var bars = new DataFeed.BarSerie();
            var day2 = new DateTime(2024, 1, 3, 10, 0, 0);
            bars.Append(day2.AddDays(-1), 100, 101, 99, 100, 100);
            bars.Append(day2.AddDays(-1).AddMinutes(30), 100, 101, 99, 100, 100);
            bars.Append(day2, 101, 104, 100, 103, 100);
            bars.Append(day2.AddMinutes(30), 103, 108, 102, 104, 100);
            bars.Append(day2.AddMinutes(60), 104, 105, 103, 104, 5000);
            bars.Append(day2.AddMinutes(90), 104, 104, 101, 102, 100);
            bars.Append(day2.AddDays(1), 102, 103, 101, 102, 100);
            using (var form = new System.Windows.Forms.Form { Width = 800, Height = 500 })
            {
                var chart = new StockChartControl { Dock = System.Windows.Forms.DockStyle.Fill };
                form.Controls.Add(chart);
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                int panel = chart.AddChartPanel();
                var parameters = (System.Collections.Generic.Dictionary<PriceStyleEnum, PriceStyleParameters>)typeof(StockChartControl).GetField("priceStyleParameters", Any).GetValue(chart);
                var tpo = (TPOParameters)parameters[PriceStyleEnum.psTPO];
                tpo.AutomaticPriceStep = false;
                tpo.MinPriceStep = 1;
                tpo.TpoTimeFrame = 20;
                tpo.OpenRangeDurationInMin = 20;
                chart.PriceStyle = PriceStyleEnum.psTPO;
                var selection = new DataFeed.ChartSelection { SymbolSelection = new AllDaySymbol { Symbol = "H80bTPO" }, Periodicity = DataFeed.Periodicity.Minutely, Interval = 30 };
                chart.AddHistoricalSeries(Guid.NewGuid(), Guid.Empty, bars, selection, null, panel, out string name);
                chart.SetFirstLastVisibleRecord(0, bars.Count - 1);
                var watch = System.Diagnostics.Stopwatch.StartNew();
                do
                {
                    chart.Invalidate();
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                } while (chart.GetYPixel(panel, 103) <= 0 && watch.ElapsedMilliseconds < 3000);
                chart.Refresh();

                object renderer = typeof(StockChartControl).GetField("ActiveIndicator", Any).GetValue(chart);
                object profile = System.Linq.Enumerable.First(System.Linq.Enumerable.Cast<object>((System.Collections.IEnumerable)provider.GetField("items", Any).GetValue(renderer)));
                Assert.Equal(105.5, (double)profile.GetType().GetField("Score", Any).GetValue(profile));
            }
        }

        private sealed class AllDaySymbol : DataFeed.SymbolSelection
        {
            public override void GetTradingHours(DateTime date, out TimeSpan start, out TimeSpan end, out bool inSession)
            {
                start = TimeSpan.Zero;
                end = TimeSpan.FromHours(24);
                inSession = true;
            }
        }
    }
}
