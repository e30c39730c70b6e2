using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using DataFeed;
using GammaExposureCharts;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using OpenInterest;
using Xunit;

namespace Tests.OptionAnalyticsAndWorkflow
{
    /// <summary>048: the gamma exposure of an underlying's option chain, from the open interest stored for it.</summary>
    public class GammaExposureTests
    {
        // Stores one day of open interest (trading class ABC; rows: expiry, strike, series, open interest, gamma; multiplier 100)
        // and gives an underlying whose chain holds an element for each row.
        internal static UnderlyingStock MakeUnderlying(SymbolSelection symbol, params (DateTime, double, OptionSeries, double, double)[] rows)
        {
            var chain = new OptionChain();
            using (var db = OpenInterestDB.OpenDb(symbol))
            {
                Assert.True(OpenInterestDB.CreateDailyOptionsTable(db, DateTime.Now, out string table));
                using (var insert = new OpenInterestInsertStatement(db, table))
                {
                    foreach (var row in rows)
                    {
                        insert.TradingClass.Value = "ABC";
                        insert.Expiry.Value = row.Item1.GetUnixTimestampMillis();
                        insert.Strike.Value = row.Item2;
                        insert.Series.Value = (int)row.Item3;
                        insert.OpenInterest.Value = row.Item4;
                        insert.Gamma.Value = row.Item5;
                        insert.GammaPercent.Value = 0.0;
                        insert.Multiplier.Value = 100.0;
                        insert.Execute();
                        chain.Add(new OptionChainElement { Expiry = row.Item1, Strike = row.Item2, Series = row.Item3, Symbol = new SymbolSelection { TradingClass = "ABC" } });
                    }
                }
            }
            var underlying = new UnderlyingStock(null, symbol);
            underlying.SetOptionsChain(chain);
            return underlying;
        }

        internal static void Run(SymbolSelection symbol, Action body)
        {
            string file = OpenInterestDB.GetDbFileName(symbol);
            try { body(); }
            finally
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                foreach (var f in new[] { file, file + "-wal", file + "-shm" })
                    if (File.Exists(f))
                        File.Delete(f);
            }
        }

        // Hands the calculator the underlying's price and waits for its worker to finish the exposure.
        private static void Compute(GammaExposureCalculator calculator, double price)
        {
            using (var done = new ManualResetEventSlim(false))
            {
                calculator.Completed += (s, e) => done.Set();
                calculator.ComputeGamma(price);
                Assert.True(done.Wait(5000));
            }
        }

        [Fact]
        public void ExposurePerStrikeIsGammaTimesOpenInterestTimesMultiplierTimesPriceSquaredPercent()
        {
            var symbol = new SymbolSelection { ImportTicker = "GEXTEST" + Guid.NewGuid().ToString("N") };
            Run(symbol, () =>
            {
                DateTime expiry = DateTime.UtcNow.Date.AddDays(30);
                var underlying = MakeUnderlying(symbol,
                    (expiry, 100.0, OptionSeries.CALL, 1000.0, 0.02),
                    (expiry, 100.0, OptionSeries.PUT, 500.0, 0.01),
                    (expiry, 110.0, OptionSeries.CALL, 200.0, 0.03));
                using (var calculator = new GammaExposureCalculator(underlying, null, GammaExposureCalculator.GexOptions.None))
                {
                    Compute(calculator, 50.0);
                    var byStrike = calculator.StrikeTotals;
                    Assert.Equal(new[] { 100.0, 110.0 }, byStrike.Keys.OrderBy(k => k));
                    // 0.02 x 1000 x 100 x 50 x 50 x 0.01 = 50,000 on the call side, 0.01 x 500 x 100 x 2500 x 0.01 = 12,500 on the put side.
                    Assert.Equal(50000.0, byStrike[100.0].Call, 6);
                    Assert.Equal(12500.0, byStrike[100.0].Put, 6);
                    Assert.Equal(37500.0, byStrike[100.0].Net, 6);
                    Assert.Equal(15000.0, byStrike[110.0].Call, 6);
                    Assert.Single(calculator.ExpiryTotals);
                }
            });
        }

        [Fact]
        public void ASelectedExpiryLeavesTheOtherExpiriesOut()
        {
            var symbol = new SymbolSelection { ImportTicker = "GEXTEST" + Guid.NewGuid().ToString("N") };
            Run(symbol, () =>
            {
                DateTime near = DateTime.UtcNow.Date.AddDays(10), far = DateTime.UtcNow.Date.AddDays(40);
                var underlying = MakeUnderlying(symbol,
                    (near, 100.0, OptionSeries.CALL, 1000.0, 0.02),
                    (far, 100.0, OptionSeries.CALL, 1000.0, 0.05),
                    (far, 120.0, OptionSeries.PUT, 100.0, 0.01));
                var selection = new OpenInterestByExpiryDB(symbol).GetExpiries().Single(s => s.Expiry.Date == far);
                using (var calculator = new GammaExposureCalculator(underlying, selection, GammaExposureCalculator.GexOptions.None))
                {
                    Compute(calculator, 10.0);
                    var byStrike = calculator.StrikeTotals;
                    Assert.Equal(new[] { 100.0, 120.0 }, byStrike.Keys.OrderBy(k => k));
                    // Only the far expiry: 0.05 x 1000 x 100 x 100 x 0.01 = 5,000 and 0.01 x 100 x 100 x 100 x 0.01 = 100.
                    Assert.Equal(5000.0, byStrike[100.0].Call, 6);
                    Assert.Equal(100.0, byStrike[120.0].Put, 6);
                    Assert.Equal(far, calculator.ExpiryTotals.Keys.Single().Expiry.Date);
                }
            });
        }

        // The panel's labels scale large totals: 2,500,000 with one decimal reads 2.5M.
        [Fact]
        public void LargeTotalsReadScaled()
        {
            var saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal(("2.5M", "-12.0K"), (2500000.0.ToScaledString(1), (-12000.0).ToScaledString(1)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }
    }
}

namespace Tests.OptionAnalyticsAndWorkflow
{
    /// <summary>048: the gamma exposure by expiry chart, opened on a form, plots what its own calculator computes from the chain.</summary>
    public class GammaExposureChartTests
    {
        [Fact]
        public void TheChartShowsCallPutNetAndRunningTotalOfEachExpiry()
        {
            var symbol = new SymbolSelection { ImportTicker = "GEXTEST" + Guid.NewGuid().ToString("N") };
            GammaExposureTests.Run(symbol, () =>
            {
                DateTime near = DateTime.UtcNow.Date.AddDays(10), far = DateTime.UtcNow.Date.AddDays(40);
                var underlying = GammaExposureTests.MakeUnderlying(symbol,
                    (near, 100.0, OptionSeries.CALL, 10000.0, 0.02),
                    (near, 100.0, OptionSeries.PUT, 5000.0, 0.01),
                    (far, 110.0, OptionSeries.CALL, 2000.0, 0.03),
                    (far, 90.0, OptionSeries.PUT, 4000.0, 0.05));
                underlying.Last = 100.0;
                var strategy = new StrategyContext();
                Assert.True(strategy.AddSecurity(underlying));
                // Calculating the strategy settles its main underlying, as the program does before showing it.
                strategy.Calculate(DateTime.Today);
                var type = typeof(GammaExposureChartControl);
                using (var form = new Form { Width = 800, Height = 500 })
                {
                    var control = new GammaExposureChartControl { Dock = DockStyle.Fill };
                    form.Controls.Add(control);
                    form.Show();
                    var chart = (Chart)type.GetField("chart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(control);
                    try
                    {
                        // Handing the control a strategy starts its calculator at the underlying's last price; the result is plotted on the window's thread.
                        control.Strategy = strategy;
                        for (var until = DateTime.Now.AddSeconds(3); chart.Series[3].Points.Count < 2 && DateTime.Now < until; Thread.Sleep(10))
                            Application.DoEvents();

                        // Exposure = gamma x open interest x 100 x 100 x 100 x 0.01: near expiry calls 2.0M, puts 0.5M; far calls 0.6M, puts 2.0M.
                        double[] Y(int series) => chart.Series[series].Points.Select(p => p.YValues[0]).ToArray();
                        Assert.Equal(new[] { 2000000.0, 600000.0 }, Y(0));
                        Assert.Equal(new[] { -500000.0, -2000000.0 }, Y(1));
                        Assert.Equal(new[] { 1500000.0, -1400000.0 }, Y(2));
                        Assert.Equal(new[] { 1500000.0, 100000.0 }, Y(3));
                        Assert.Equal(new[] { near, far }, chart.Series[0].Points.Select(p => ((Tuple<OptionChainTradingClassExpirySelection, double>)p.Tag).Item1.Expiry.Date));
                        Assert.Equal("Overall: " + 0.1.ToString("F2") + "M", chart.Titles[4].Text);
                    }
                    finally
                    {
                        // The control leaves its calculator's worker running when it is disposed; stop it as a new strategy would.
                        type.GetMethod("DetachGammaWatcher", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, null);
                    }
                }
            });
        }
    }
}

namespace Tests.OptionAnalyticsAndWorkflow
{
    /// <summary>048: the synthetic gamma exposure history estimated from an underlying's daily bars.</summary>
    public class SyntheticGexTests
    {
        private static BarSerie Bars(int count, Func<int, double> close)
        {
            var bars = new BarSerie();
            for (int i = 0; i < count; i++)
            {
                double c = close(i);
                bars.Append(new DateTime(2030, 1, 1).AddDays(i), c, c * 1.01, c * 0.99, c, 1000 + 10 * i);
            }
            return bars;
        }

        [Fact]
        public void TheReferenceBarTakesTheKnownExposureAndLaterBarsAreNotEstimated()
        {
            var bars = Bars(30, i => 100 + 5 * Math.Sin(i * 0.7) + i * 0.3);
            var z = IxroLio.GammaExposure.Classes.SyntheticGexEstimator.Calculate(bars, 5, -3e9, new DateTime(2030, 1, 21));
            Assert.Equal(30, z.Count);
            // Scores start once both flow windows and the score window are full: bar 2 x 5 - 2.
            Assert.All(z.Take(8), v => Assert.True(double.IsNaN(v)));
            Assert.False(double.IsNaN(z[8]));
            Assert.Equal(-3e9, z[20]);
            Assert.All(z.Skip(21), v => Assert.True(double.IsNaN(v)));
            Assert.Null(IxroLio.GammaExposure.Classes.SyntheticGexEstimator.Calculate(Bars(4, i => 100), 5, 1e9, DateTime.MinValue));
        }

        [Fact]
        public void ABarWithoutALowIsScoredLikeTheOthers()
        {
            var bars = Bars(30, i => 100 + 5 * Math.Sin(i * 0.7) + i * 0.3);
            var gap = new BarSerie();
            for (int i = 0; i < bars.Count; i++)
            {
                var b = bars.GetItem(i);
                gap.Append(b.Date, b.Open, b.High, i == 3 ? double.NaN : b.Low, b.Close, b.Volume);
            }
            var z = IxroLio.GammaExposure.Classes.SyntheticGexEstimator.Calculate(gap, 5, 1e9, DateTime.MinValue);
            Assert.False(double.IsNaN(z[29]));
        }

        [Fact]
        public void AfterABarWithoutACloseLaterBarsAreScoredAgain()
        {
            var bars = Bars(40, i => 100 + 5 * Math.Sin(i * 0.7) + i * 0.3);
            var gap = new BarSerie();
            for (int i = 0; i < bars.Count; i++)
            {
                var b = bars.GetItem(i);
                gap.Append(b.Date, b.Open, b.High, b.Low, i == 3 ? double.NaN : b.Close, b.Volume);
            }
            var z = IxroLio.GammaExposure.Classes.SyntheticGexEstimator.Calculate(gap, 5, 1e9, DateTime.MinValue);
            // The missing close leaves the flow windows once five later bars have come in.
            Assert.False(double.IsNaN(z[39]));
        }

        [Fact]
        public void ScoresScaleWithTheExposureSizeButNotItsSign()
        {
            var bars = Bars(25, i => 100 + 4 * Math.Cos(i * 0.9));
            var plus = IxroLio.GammaExposure.Classes.SyntheticGexEstimator.Calculate(bars, 4, 1e9, DateTime.MinValue);
            var minus = IxroLio.GammaExposure.Classes.SyntheticGexEstimator.Calculate(bars, 4, -1e9, DateTime.MinValue);
            var twice = IxroLio.GammaExposure.Classes.SyntheticGexEstimator.Calculate(bars, 4, 2e9, DateTime.MinValue);
            Assert.Contains(plus, v => !double.IsNaN(v) && v != 0);
            for (int i = 0; i < plus.Count; i++)
            {
                Assert.Equal(plus[i], minus[i]);
                Assert.Equal(2 * plus[i], twice[i], 3);
            }
        }
    }
}
