using System;
using System.Reflection;
using StockChartDX;
using Xunit;

namespace Tests.StepH080c
{
    /// <summary>
    /// The TPO price style over half-hour bars of a day (the bars of StepH080b): the pointer moved over a letter of the
    /// day's profile fills the info panel's text with the profile's figures and those of the letter's level and period.
    /// </summary>
    public class TpoHoverTextTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void Hovering_a_tpo_letter_fills_the_profile_and_level_figures()
        {
            Type provider = typeof(StockChartControl).Assembly.GetType("Charting.ChartTooltipProvider");
            provider.GetField("PrimaryLabel", Any).SetValue(null, "ABCDEFGHIJKLMNOPQRSTUVWXYZ");
            // Day 2 holds four periods (A..D); the letters reach levels 100..108, 19 in all, most at 103 and 104;
            // bar C's 5000 go to level 105.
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
                var selection = new DataFeed.ChartSelection { SymbolSelection = new AllDaySymbol { Symbol = "H80cTPO" }, Periodicity = DataFeed.Periodicity.Minutely, Interval = 30 };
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

                // the letter C at level 105, as the profile drew it
                object renderer = typeof(StockChartControl).GetField("ActiveIndicator", Any).GetValue(chart);
                object profile = System.Linq.Enumerable.First(System.Linq.Enumerable.Cast<object>((System.Collections.IEnumerable)provider.GetField("items", Any).GetValue(renderer)));
                var pages = (System.Collections.IDictionary)profile.GetType().GetField("pages", Any).GetValue(profile);
                object box = ((System.Collections.IDictionary)pages[2])[105];
                var bounds = (unvell.D2DLib.D2DRect)box.GetType().GetMethod("Bounds", Type.EmptyTypes).Invoke(box, null);
                var move = new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, (int)(bounds.left + bounds.Width / 2), (int)(bounds.top + bounds.Height / 2), 0);
                typeof(StockChartControl).GetMethod("ProcessMouseMove", Any).Invoke(chart, new object[] { move });

                string[] lines = ((string)provider.GetField("label", Any).GetValue(renderer)).Replace("\r", "").Split('\n');
                var symbol = selection.SymbolSelection;
                Assert.Equal("2.375", lines[2]);                        // letters per point of the day's range: 19 / 8
                Assert.Equal(symbol.GetPriceString(107), lines[4]);      // value area by letters: 100 .. 107
                Assert.Equal(symbol.GetPriceString(100), lines[5]);
                Assert.Equal(symbol.GetPriceString(104.5), lines[6]);    // point of control by letters
                Assert.Equal("4.75", lines[8]);                          // mean period span
                Assert.Equal(symbol.GetPriceString(104), lines[10]);     // middle of the range
                Assert.Equal("5300", lines[11]);                         // day volume
                Assert.Equal(new[] { "5000", "100", "200" }, new[] { lines[14], lines[15], lines[16] }); // level 105, above, below
                Assert.Equal(new[] { symbol.GetPriceString(106), symbol.GetPriceString(103), "5000", symbol.GetPriceString(3) },
                    new[] { lines[20], lines[21], lines[22], lines[23] }); // period C: high, low, volume, range

                // the time axis' date labels (and its grid lines) stand at the profiles' columns: day 3's starts one profile
                // width (the distance of the two columns' centres) after day 2's
                var starts = (System.Collections.Generic.List<int>)typeof(StockChartControl).GetField("indexList", Any).GetValue(chart);
                var centres = (System.Collections.Generic.SortedDictionary<int, double>)typeof(StockChartControl).GetField("priceLevels", Any).GetValue(chart);
                Assert.Equal(System.Linq.Enumerable.Max(centres.Values) - System.Linq.Enumerable.Min(centres.Values), starts[2] - starts[1]);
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
