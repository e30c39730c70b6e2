using System;
using StockChartDX;
using Xunit;

namespace Tests.ChartScalesAndDrawing
{
    /// <summary>
    /// The chart's time axis: bar dates become Julian day numbers (days from noon, so midnight
    /// falls on .5) and back, with the Gregorian leap-year rule in between.
    /// </summary>
    public class ChartTimeScaleTests
    {
        [Fact]
        public void BarDateMapsToJulianDateAndBack()
        {
            Assert.Equal(2451544.5, CJulian.ToJulianDate(new DateTime(2000, 1, 1)), 6);

            var bar = new DateTime(2024, 2, 29, 15, 30, 45, 250);
            double jd = CJulian.ToJulianDate(bar);
            Assert.Equal(bar, CJulian.ToDateTime(jd));
            // One day later on the axis is the next calendar day: the leap day is followed by 1 March.
            Assert.Equal(new DateTime(2024, 3, 1, 15, 30, 45, 250), CJulian.ToDateTime(jd + 1));
        }

        [Fact]
        public void DayNumbersFollowTheGregorianLeapYearRule()
        {
            Assert.False(CJulian.IsLeap(1900));
            Assert.True(CJulian.IsLeap(2000));
            Assert.False(CJulian.IsLeap(2023));

            // 1900 has no 29 February: 28 February and 1 March are consecutive day numbers.
            Assert.Equal(CJulian.DaysFromDate(1900, 2, 28) + 1, CJulian.DaysFromDate(1900, 3, 1));
            Assert.Equal(CJulian.DaysFromDate(2000, 2, 28) + 2, CJulian.DaysFromDate(2000, 3, 1));

            CJulian.DaysToDate(CJulian.DaysFromDate(2000, 2, 29), out short y, out short m, out short d);
            Assert.Equal((2000, 2, 29), ((int)y, (int)m, (int)d));
        }
    }

    /// <summary>
    /// The chart control on a form, given bars: the price panel's Y scale spans the bars' lowest low
    /// to highest high (plus the control's small margin), so the highest high is drawn near the top,
    /// the lowest low near the bottom, and a price one range beyond lies off the panel.
    /// </summary>
    public class ChartControlScaleTests
    {
        [Fact]
        public void PricePanelScaleSpansTheBarsLowToHigh()
        {
            using (var form = new System.Windows.Forms.Form { Width = 800, Height = 500 })
            {
                var chart = new StockChartControl { Dock = System.Windows.Forms.DockStyle.Fill };
                form.Controls.Add(chart);
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                int panel = chart.AddChartPanel();
                chart.PriceStyle = PriceStyleEnum.psCandleChart;
                var bars = new DataFeed.BarSerie();
                double[] lows = { 90, 95, 92, 97, 94, 99, 96, 101, 98, 100 };
                for (int i = 0; i < lows.Length; i++)
                    bars.Append(new DateTime(2024, 1, 1).AddDays(i), lows[i] + 2, lows[i] + 10, lows[i], lows[i] + 5, 1000);
                chart.AddHistoricalSeries(Guid.NewGuid(), Guid.Empty, bars,
                    new DataFeed.ChartSelection { Periodicity = DataFeed.Periodicity.Daily, Interval = 1 }, null, panel, out string name);
                chart.SetFirstLastVisibleRecord(0, lows.Length - 1);

                // The series is loaded by the control's queue and the scale is set when it draws.
                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (chart.GetYPixel(panel, 111) <= 0 && watch.ElapsedMilliseconds < 3000)
                {
                    chart.Invalidate();
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }

                int top = chart.GetYPixel(panel, 111), bottom = chart.GetYPixel(panel, 90);
                Assert.InRange(top, 0, 20);
                Assert.InRange(bottom, top + 300, chart.Height);
                // One range (21) above the highest high is off the top of the panel.
                Assert.True(chart.GetYPixel(panel, 132) < 0);

                // Asking for five visible bars shows five.
                chart.VisibleRecordCount = 5;
                Assert.Equal(5, chart.VisibleRecordCount);
            }
        }
    }

    /// <summary>
    /// The chart control on a form, given bars the test makes: it draws each bar as a candle in the
    /// up or down colour and an indicator line over them; the non-time price styles (renko, three
    /// line break) lay the bars out as boxes and lines by their rules.
    /// </summary>
    public class ChartDrawingTests
    {
        private const System.Reflection.BindingFlags Any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;

        // Puts a chart with the bars on a form, lets the control's queue load the series and draw, then hands it
        // to check; style parameters are set first by setup.
        private static void WithChart(PriceStyleEnum style, DataFeed.BarSerie bars, DataFeed.ChartSelection selection, double price,
            System.Action<StockChartControl, int> check, System.Action<PriceStyleParameters> setup = null)
        {
            using (var form = new System.Windows.Forms.Form { Width = 800, Height = 500 })
            {
                var chart = new StockChartControl { Dock = System.Windows.Forms.DockStyle.Fill };
                form.Controls.Add(chart);
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                int panel = chart.AddChartPanel();
                var parameters = (System.Collections.Generic.Dictionary<PriceStyleEnum, PriceStyleParameters>)typeof(StockChartControl).GetField("priceStyleParameters", Any).GetValue(chart);
                setup?.Invoke(parameters[style]);
                chart.PriceStyle = style;
                chart.AddHistoricalSeries(Guid.NewGuid(), Guid.Empty, bars, selection, null, panel, out string name);
                chart.SetFirstLastVisibleRecord(0, bars.Count - 1);
                var watch = System.Diagnostics.Stopwatch.StartNew();
                do
                {
                    chart.Invalidate();
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                } while (chart.GetYPixel(panel, price) <= 0 && watch.ElapsedMilliseconds < 3000);
                chart.Refresh();
                check(chart, panel);
            }
        }

        // One daily bar per close, opening at the close before.
        private static void WithChart(PriceStyleEnum style, double[] closes, System.Action<StockChartControl, int> check, System.Action<PriceStyleParameters> setup = null)
        {
            var bars = new DataFeed.BarSerie();
            for (int i = 0; i < closes.Length; i++)
            {
                double open = i == 0 ? closes[0] : closes[i - 1];
                bars.Append(new DateTime(2024, 1, 1).AddDays(i), open, Math.Max(open, closes[i]) + 0.5, Math.Min(open, closes[i]) - 0.5, closes[i], 1000);
            }
            WithChart(style, bars, new DataFeed.ChartSelection { Periodicity = DataFeed.Periodicity.Daily, Interval = 1 }, closes[0], check, setup);
        }

        private static int Plotted(StockChartControl chart) => (int)typeof(StockChartControl).GetProperty("PlottedBarsCount", Any).GetValue(chart);

        [Fact]
        public void CandlesTakeTheUpOrDownColourAndTheIndicatorLineIsDrawnOverThem()
        {
            double[] closes = { 100, 104, 101, 106, 102, 107, 103, 108, 104, 109, 105, 110 };
            WithChart(PriceStyleEnum.psCandleChart, closes, (chart, panel) =>
            {
                var line = new System.Collections.Generic.List<double>();
                foreach (double c in closes) line.Add(c - 1);
                chart.AddIndicatorGroup("band", "Band", "", new System.Collections.Generic.List<string>(), panel);
                string name = chart.AddIndicatorLine("band", "band", "Line", unvell.D2DLib.D2DColor.Yellow, 2);
                chart.SetIndicatorValues("band", name, line, null);
                chart.Refresh();
                using (var bmp = new System.Drawing.Bitmap(chart.Width, chart.Height))
                {
                    chart.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, chart.Width, chart.Height));
                    // Bar 3 rises 101 -> 106, bar 4 falls 106 -> 102: their bodies hold the colours at 103.5 (the line is at 105 and 101 there).
                    Assert.Equal(System.Drawing.Color.PaleGreen.ToArgb(), bmp.GetPixel(chart.GetXPixel(3), chart.GetYPixel(panel, 103.5)).ToArgb());
                    Assert.Equal(System.Drawing.Color.Coral.ToArgb(), bmp.GetPixel(chart.GetXPixel(4), chart.GetYPixel(panel, 103.5)).ToArgb());
                    // The line passes through bar 6's value (102) at its x.
                    int x = chart.GetXPixel(6), y = chart.GetYPixel(panel, 102);
                    bool yellow = false;
                    for (int dy = -2; dy <= 2; dy++)
                    {
                        var c = bmp.GetPixel(x, y + dy);
                        yellow |= c.R > 200 && c.G > 200 && c.B < 80;
                    }
                    Assert.True(yellow, "no indicator line at bar 6");
                }
            });
        }

        [Fact]
        public void OhlcBarsOfTheChartsOwnSymbolTakeTheUpOrDownColour()
        {
            var bars = new DataFeed.BarSerie();
            double[] closes = { 100, 104, 101, 106, 102, 107 };
            for (int i = 0; i < closes.Length; i++)
            {
                double open = i == 0 ? closes[0] : closes[i - 1];
                bars.Append(new DateTime(2024, 1, 1).AddDays(i), open, Math.Max(open, closes[i]) + 0.5, Math.Min(open, closes[i]) - 0.5, closes[i], 1000);
            }
            var selection = new DataFeed.ChartSelection { SymbolSelection = new DataFeed.SymbolSelection { Symbol = "KSCALE" }, Periodicity = DataFeed.Periodicity.Daily, Interval = 1 };
            OHLCParameters ohlc = null;
            WithChart(PriceStyleEnum.psOHLCBars, bars, selection, 100, (chart, panel) =>
            {
                // The chart shows the series' own symbol; bar colours apply only to the series they are given for.
                chart.Symbol = "KSCALE";
                chart.Refresh();
                using (var bmp = new System.Drawing.Bitmap(chart.Width, chart.Height))
                {
                    chart.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, chart.Width, chart.Height));
                    Assert.Equal(ohlc.UpColor.ToGDIColor().ToArgb(), bmp.GetPixel(chart.GetXPixel(3), chart.GetYPixel(panel, 103.5)).ToArgb());
                    Assert.Equal(ohlc.DownColor.ToGDIColor().ToArgb(), bmp.GetPixel(chart.GetXPixel(4), chart.GetYPixel(panel, 103.5)).ToArgb());
                }
            }, p => ohlc = (OHLCParameters)p);
        }

        [Fact]
        public void CandleVolumeFirstVisibleBarComparesWithTheCloseBeforeIt()
        {
            // Bar 3 rises from its open (100) to 105 but closes below bar 2 (120): shown from bar 3 on, it is a down bar.
            var bars = new DataFeed.BarSerie();
            double[,] ohlc = { { 100, 101, 99, 100 }, { 100, 111, 99, 110 }, { 110, 121, 109, 120 }, { 100, 106, 99, 105 }, { 105, 109, 104, 108 }, { 108, 111, 107, 110 } };
            for (int i = 0; i < ohlc.GetLength(0); i++)
                bars.Append(new DateTime(2024, 1, 1).AddDays(i), ohlc[i, 0], ohlc[i, 1], ohlc[i, 2], ohlc[i, 3], 1000);
            CandlesVolumeParameters style = null;
            WithChart(PriceStyleEnum.psCandleVolume, bars, new DataFeed.ChartSelection { Periodicity = DataFeed.Periodicity.Daily, Interval = 1 }, 100, (chart, panel) =>
            {
                chart.SetFirstLastVisibleRecord(3, bars.Count - 1);
                chart.Refresh();
                System.Windows.Forms.Application.DoEvents();
                using (var bmp = new System.Drawing.Bitmap(chart.Width, chart.Height))
                {
                    chart.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, chart.Width, chart.Height));
                    Assert.Equal(style.DownColor.ToGDIColor().ToArgb(), bmp.GetPixel(chart.GetXPixel(3), chart.GetYPixel(panel, 102.5)).ToArgb());
                }
            }, p => style = (CandlesVolumeParameters)p);
        }

        [Fact]
        public void RenkoAddsOneBoxPerBarOnlyBeyondAFullBox()
        {
            // Box size 2; the first close seeds an up box 100-102 (counted, not drawn). 105 and 107.5
            // add a box each; 108 is exactly one box beyond 106 and adds none; 103 stays inside;
            // 98, 97 and the last bar (90) add a down box each.
            double[] closes = { 100, 101, 105, 107.5, 108, 103, 98, 97, 90 };
            WithChart(PriceStyleEnum.psRenko, closes, (chart, panel) => Assert.Equal(6, Plotted(chart)), p =>
            {
                var renko = (RenkoParameters)p;
                renko.SizeMode = RenkoParameters.BoxSizeMode.Points;
                renko.PointsBoxSize = 2;
            });
        }

        [Fact]
        public void RenkoFallsBackToBoxOneWhenTheAtrHasTooFewBars()
        {
            // Fewer bars than the ATR periods give no ATR, so the box size is 1: the seed box and one box
            // per close of 105 to 125 give 6.
            double[] closes = { 100, 105, 110, 115, 120, 125 };
            WithChart(PriceStyleEnum.psRenko, closes, (chart, panel) => Assert.Equal(6, Plotted(chart)), p =>
            {
                var renko = (RenkoParameters)p;
                renko.SizeMode = RenkoParameters.BoxSizeMode.ATR;
                renko.ATRPeriods = 50;
            });
        }

        [Fact]
        public void PointAndFigureStartsANewColumnOnlyOnAReversalOfThreeBoxes()
        {
            // Box 1, reversal 3, on the highs and lows (close +- 0.5): the X column rises to 105.5, the
            // pull-back to 103 is two boxes and is no reversal, 106.5 extends the column, the fall to
            // 100.5 (six boxes) starts an O column; the last bar's rise to 102.5 is two boxes and no reversal.
            System.Action<PriceStyleParameters> setup = p =>
            {
                var pnf = (PointAndFigureParameters)p;
                pnf.SizeMode = PointAndFigureParameters.BoxSizeMode.Points;
                pnf.PointsBoxSize = 1;
                pnf.ReversalSize = 3;
            };
            WithChart(PriceStyleEnum.psPointAndFigure, new double[] { 100, 105, 103.5, 106, 101, 102 }, (chart, panel) => Assert.Equal(2, Plotted(chart)), setup);
            // A last bar that rises four boxes to 105 starts an X column of its own.
            WithChart(PriceStyleEnum.psPointAndFigure, new double[] { 100, 105, 103.5, 106, 101, 104.5 }, (chart, panel) => Assert.Equal(3, Plotted(chart)), setup);
        }

        [Fact]
        public void KagiRisingClosesDrawOneLineWithoutAReversal()
        {
            double[] closes = { 100, 102, 104, 106, 108, 110 };
            WithChart(PriceStyleEnum.psKagi, closes, (chart, panel) => Assert.Equal(0, Plotted(chart)), p =>
            {
                var kagi = (KagiParameters)p;
                kagi.SizeMode = KagiParameters.BoxSizeMode.Points;
                kagi.PointsBoxSize = 1;
            });
        }

        [Fact]
        public void KagiCountsAReversalOnTheLastBar()
        {
            double[] closes = { 100, 102, 104, 106, 108, 103 };
            WithChart(PriceStyleEnum.psKagi, closes, (chart, panel) => Assert.Equal(1, Plotted(chart)), p =>
            {
                var kagi = (KagiParameters)p;
                kagi.SizeMode = KagiParameters.BoxSizeMode.Points;
                kagi.PointsBoxSize = 1;
            });
        }

        // A symbol trading around the clock, so every bar is in session.
        private sealed class AllDaySymbol : DataFeed.SymbolSelection
        {
            public override void GetTradingHours(DateTime date, out TimeSpan start, out TimeSpan end, out bool inSession)
            {
                start = TimeSpan.Zero;
                end = TimeSpan.FromHours(24);
                inSession = true;
            }
        }

        [Fact]
        public void TpoStyleBuildsADayProfileWithItsPointOfControlAndValueArea()
        {
            // The TPO letters come from an obfuscated string table that is not in the source: the test hands one.
            Type provider = typeof(StockChartControl).Assembly.GetType("Charting.ChartTooltipProvider");
            provider.GetField("PrimaryLabel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, "ABCDEFGHIJKLMNOPQRSTUVWXYZ");
            // Day 1 is partial and skipped. Day 2 has four half-hour periods A 100-104, B 102-108, C 103-105,
            // D 101-104 (19 letters; levels 103 and 104 both reached four times, 104 nearest the middle).
            // Day 3 is the open profile.
            var bars = new DataFeed.BarSerie();
            var day2 = new DateTime(2024, 1, 3, 10, 0, 0);
            bars.Append(day2.AddDays(-1), 100, 101, 99, 100, 100);
            bars.Append(day2.AddDays(-1).AddMinutes(30), 100, 101, 99, 100, 100);
            bars.Append(day2, 101, 104, 100, 103, 100);
            bars.Append(day2.AddMinutes(30), 103, 108, 102, 104, 100);
            bars.Append(day2.AddMinutes(60), 104, 105, 103, 104, 100);
            bars.Append(day2.AddMinutes(90), 104, 104, 101, 102, 100);
            bars.Append(day2.AddDays(1), 102, 103, 101, 102, 100);
            var selection = new DataFeed.ChartSelection { SymbolSelection = new AllDaySymbol { Symbol = "KTPO" }, Periodicity = DataFeed.Periodicity.Minutely, Interval = 30 };
            WithChart(PriceStyleEnum.psTPO, bars, selection, 103, (chart, panel) =>
            {
                Assert.Equal(2, Plotted(chart));
                object renderer = typeof(StockChartControl).GetField("ActiveIndicator", Any)?.GetValue(chart) ?? typeof(StockChartControl).GetProperty("ActiveIndicator", Any).GetValue(chart);
                object profile = System.Linq.Enumerable.First(System.Linq.Enumerable.Cast<object>((System.Collections.IEnumerable)provider.GetField("items", Any).GetValue(renderer)));
                object Get(object o, string field) => o.GetType().GetField(field, Any).GetValue(o);
                double Bound(string area, string side) => (double)Get(profile, area).GetType().GetMethod(side).Invoke(Get(profile, area), null);

                Assert.Equal(19, (int)Get(profile, "HitCount"));
                Assert.Equal(104.5, (double)Get(profile, "Volume"));
                // The value area grows from level 104 to the side with more letters, both sides on a tie,
                // until it holds 70 % (13) of the letters: levels 100 to 106.
                Assert.Equal(107, Bound("Focus", "GetUpper"));
                Assert.Equal(100, Bound("Focus", "GetLower"));
            }, p =>
            {
                var tpo = (TPOParameters)p;
                tpo.AutomaticPriceStep = false;
                tpo.MinPriceStep = 1;
                tpo.TpoTimeFrame = 20;
                tpo.OpenRangeDurationInMin = 20;
            });
        }

        [Fact]
        public void TpoStyleKeepsDayProfilesWhenBarsOfNewDaysArrive()
        {
            Type provider = typeof(StockChartControl).Assembly.GetType("Charting.ChartTooltipProvider");
            provider.GetField("PrimaryLabel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, "ABCDEFGHIJKLMNOPQRSTUVWXYZ");
            // Wednesday 3 January 2024 (partial, skipped), Thursday and Friday: two day profiles. Then bars of
            // Saturday and Sunday arrive (same week): the profiles after the cached ones are rebuilt by day.
            var bars = new DataFeed.BarSerie();
            var wednesday = new DateTime(2024, 1, 3, 10, 0, 0);
            void AddDay(int day)
            {
                for (int k = 0; k < 3; k++)
                    bars.Append(wednesday.AddDays(day).AddMinutes(30 * k), 100, 102 + k, 99, 101, 100);
            }
            for (int day = 0; day < 3; day++)
                AddDay(day);
            var selection = new DataFeed.ChartSelection { SymbolSelection = new AllDaySymbol { Symbol = "KTPW" }, Periodicity = DataFeed.Periodicity.Minutely, Interval = 30 };
            WithChart(PriceStyleEnum.psTPO, bars, selection, 100, (chart, panel) =>
            {
                // The renderer keeps the closed profiles between draws while the chart has not had the focus.
                typeof(StockChartControl).GetField("HasFocus", Any).SetValue(chart, false);
                chart.Refresh();
                Assert.Equal(2, Plotted(chart));
                AddDay(3);
                AddDay(4);
                chart.SetFirstLastVisibleRecord(0, bars.Count - 1);
                chart.Refresh();
                Assert.Equal(4, Plotted(chart));
            }, p =>
            {
                var tpo = (TPOParameters)p;
                tpo.AutomaticPriceStep = false;
                tpo.MinPriceStep = 1;
            });
        }

        [Fact]
        public void ThreeLineBreakReversesOnlyWhenTheCloseBreaksTheLastThreeLines()
        {
            // Up lines 11-12, 12-13 and 13-14 follow the seed 10-11, each from the close before it; 12.5
            // stays above the lowest of the last three lines (11) and draws nothing; 10.5 breaks it: a down
            // line, and 9 goes on down. Seed, three up lines and two down lines give 6.
            double[] closes = { 10, 11, 12, 13, 14, 12.5, 10.5, 9 };
            WithChart(PriceStyleEnum.psThreeLineBreak, closes, (chart, panel) => Assert.Equal(6, Plotted(chart)), p => ((ThreeLineBreakParameters)p).NumLines = 3);
        }

        [Fact]
        public void ThreeLineBreakKeepsItsBoxValuesWhenDrawnAgain()
        {
            // The seed line 10-11 is the only line; the chart draws it several times, and each draw
            // must record the per-bar box values again after clearing them.
            double[] closes = { 10, 11, 10.5, 10.6 };
            WithChart(PriceStyleEnum.psThreeLineBreak, closes, (chart, panel) =>
            {
                int Tops() => ((System.Collections.ICollection)typeof(StockChartControl).GetProperty("BoxTops", Any).GetValue(chart)).Count;
                int first = Tops();
                Assert.True(first > 0, "no box values after drawing");
                chart.Refresh();
                Assert.Equal(first, Tops());
            }, p => ((ThreeLineBreakParameters)p).NumLines = 3);
        }

        [Fact]
        public void TpoValueAreaIsSetWhenBothSidesRunOutBeforeTheTarget()
        {
            Type provider = typeof(StockChartControl).Assembly.GetType("Charting.ChartTooltipProvider");
            provider.GetField("PrimaryLabel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, "ABCDEFGHIJKLMNOPQRSTUVWXYZ");
            // Day 2: A 99-101, then B, C, D at 100 alone: level 100 holds 4 of the 6 letters, 99 and 101
            // one each. 70 % is 4 letters, but the levels around 100 hold only 2, so both sides run out:
            // the value area spans every level, 99 to 102.
            var bars = new DataFeed.BarSerie();
            var day2 = new DateTime(2024, 1, 3, 10, 0, 0);
            bars.Append(day2.AddDays(-1), 100, 101, 99, 100, 100);
            bars.Append(day2.AddDays(-1).AddMinutes(30), 100, 101, 99, 100, 100);
            bars.Append(day2, 100, 101, 99, 100, 100);
            bars.Append(day2.AddMinutes(30), 100, 100, 100, 100, 100);
            bars.Append(day2.AddMinutes(60), 100, 100, 100, 100, 100);
            bars.Append(day2.AddMinutes(90), 100, 100, 100, 100, 100);
            bars.Append(day2.AddDays(1), 100, 101, 99, 100, 100);
            var selection = new DataFeed.ChartSelection { SymbolSelection = new AllDaySymbol { Symbol = "TPVA" }, Periodicity = DataFeed.Periodicity.Minutely, Interval = 30 };
            WithChart(PriceStyleEnum.psTPO, bars, selection, 100, (chart, panel) =>
            {
                object renderer = typeof(StockChartControl).GetField("ActiveIndicator", Any)?.GetValue(chart) ?? typeof(StockChartControl).GetProperty("ActiveIndicator", Any).GetValue(chart);
                object profile = System.Linq.Enumerable.First(System.Linq.Enumerable.Cast<object>((System.Collections.IEnumerable)provider.GetField("items", Any).GetValue(renderer)));
                object focus = profile.GetType().GetField("Focus", Any).GetValue(profile);
                Assert.Equal(6, (int)profile.GetType().GetField("HitCount", Any).GetValue(profile));
                Assert.NotNull(focus);
                Assert.Equal(102, (double)focus.GetType().GetMethod("GetUpper").Invoke(focus, null));
                Assert.Equal(99, (double)focus.GetType().GetMethod("GetLower").Invoke(focus, null));
            }, p =>
            {
                var tpo = (TPOParameters)p;
                tpo.AutomaticPriceStep = false;
                tpo.MinPriceStep = 1;
                tpo.TpoTimeFrame = 20;
                tpo.OpenRangeDurationInMin = 20;
            });
        }
    }

    /// <summary>
    /// The footprint's price levels: a trade that opens a level counts as one trade on its side.
    /// </summary>
    public class TradeLevelTests
    {
        [Fact]
        public void ASellTradeThatOpensALevelCountsOneSellTrade()
        {
            const System.Reflection.BindingFlags Any = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;
            Type indicator = typeof(StockChartControl).Assembly.GetType("Charting.AverageTrueRangeIndicator");
            Type state = indicator.GetNestedType("DisplayItemState", Any);
            Type map = typeof(System.Collections.Concurrent.ConcurrentDictionary<,>).MakeGenericType(typeof(double), state);
            object levels = Activator.CreateInstance(map);
            indicator.GetMethod("ApplyLevelChange", Any).Invoke(null, new object[] { levels, 100.0, 5.0, calneVo.TimeAndSalesDirection.SELL });
            object level = map.GetProperty("Item").GetValue(levels, new object[] { 100.0 });
            Func<TradesAndVolumesDisplayItem, double> value = item => (double)state.GetMethod("GetDisplayValue").Invoke(level, new object[] { item, false });
            Assert.Equal(5.0, value(TradesAndVolumesDisplayItem.SellVolume));
            Assert.Equal(1.0, value(TradesAndVolumesDisplayItem.SellTrades));
        }
    }
}
