using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using PrinoTec.EasyScript;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Tools;
using IxroLio.Volatility.Classes;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Controls.Views;
using Xunit;

namespace Tests.SkewAndImpliedCompareViews
{
    /// <summary>061: the skew view, opened on a form, shows for each of the chain's first three expiries the put and call
    /// strikes the skew follows with their implied volatility, and the skewness.</summary>
    public class SkewViewTests
    {
        static readonly double[] Strikes = { 70, 80, 90, 100, 110, 120, 130 };

        static StrategyContext Strategy(DateTime[] expiries)
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "SKEW", OptionsData = new OptionsSymbol { Style = OptionClass.EUROPEAN, Method = OptionCalcMethod.BLACKSCHOLES } }) { Last = 103 };
            var chain = new OptionChain();
            foreach (DateTime expiry in expiries)
                foreach (double k in Strikes)
                    foreach (var series in new[] { OptionSeries.CALL, OptionSeries.PUT })
                        chain.Add(new OptionChainElement { Expiry = expiry, Strike = k, Series = series, Symbol = new SymbolSelection { TradingClass = "ABC", ImportTicker = "O" + expiry.Day + k + series, SuggestedSecurityType = series == OptionSeries.CALL ? SecurityType.OPTION_BLACKSCHOLES_CALL : SecurityType.OPTION_BLACKSCHOLES_PUT } });
            stock.SetOptionsChain(chain);
            Assert.True(strategy.AddSecurity(stock));
            strategy.Calculate(DateTime.Today);
            return strategy;
        }

        // Options whose delta and implied volatility are given, put in the calculator's links in place of the chain's (whose
        // pricing feed does not run here); the volatility follows a smile by strike, steeper on the puts' side.
        sealed class QuotedCall : OptionBlackScholesCall
        {
            readonly double delta;
            public QuotedCall(double strike, double delta) : base(null, new SymbolSelection()) { Strike = strike; Volatility = 20 + Math.Abs(strike - 100) / 10; this.delta = delta; }
            public override double Delta => delta;
        }

        sealed class QuotedPut : OptionBlackScholesPut
        {
            readonly double delta;
            public QuotedPut(double strike, double delta) : base(null, new SymbolSelection()) { Strike = strike; Volatility = 20 + Math.Abs(strike - 100) / 10 * 3; this.delta = delta; }
            public override double Delta => delta;
        }

        // Each wing's three options, the middle one nearest a quarter delta: calls 100, 110, 120 and puts 80, 90, 100.
        static void Quote(CtlSkewness chart)
        {
            var calculator = (SkewCalculator)Field(chart, "skewCalculator");
            var calls = (OptionSeriesLinks)Field(Field(calculator, "state"), "SeriesLinks");
            var puts = (OptionSeriesLinks)Field(calculator, "putLinks");
            Option[] quotedCalls = { new QuotedCall(100, 0.45), new QuotedCall(110, 0.27), new QuotedCall(120, 0.15) };
            Option[] quotedPuts = { new QuotedPut(80, -0.1), new QuotedPut(90, -0.26), new QuotedPut(100, -0.45) };
            for (int i = 0; i < 3; i++)
            {
                calls.SetOption(quotedCalls[i], i);
                puts.SetOption(quotedPuts[i], i);
            }
        }

        [Fact]
        public void EachChartShowsThePutAndCallTheSkewFollowsForItsExpiry()
        {
            DateTime[] expiries = { DateTime.Today.AddDays(30), DateTime.Today.AddDays(60), DateTime.Today.AddDays(90), DateTime.Today.AddDays(120) };
            StrategyContext strategy = Strategy(expiries);
            using (var form = new Form { Width = 1100, Height = 600 })
            {
                var view = new CtlSkewnessSimplifiedView { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                Application.DoEvents();
                view.Strategy = strategy;
                CtlSkewness[] charts = { view.Skewness1, view.Skewness2, view.Skewness3 };
                view.FullRedraw();
                foreach (CtlSkewness chart in charts)
                    Quote(chart);
                view.FastRedraw();
                Application.DoEvents();

                for (int i = 0; i < 3; i++)
                {
                    // The first three expiries of the chain, one a chart.
                    Assert.Equal(expiries[i], charts[i].Selection.Expiry);
                    var chart = (Chart)Field(Field(charts[i], "simplifiedView"), "ChartControl");
                    // The live series: the put, then the call the skew follows, each at its strike with its volatility.
                    Assert.Equal(new[] { 90.0, 110 }, chart.Series[1].Points.Select(p => p.XValue));
                    Assert.Equal(new[] { 23.0, 21 }, chart.Series[1].Points.Select(p => p.YValues[0]));
                    // The skewness: the call's volatility less the put's.
                    Assert.Equal("-2", ((Label)Field(charts[i], "headerLabel")).Text);
                    // The strike axis reaches one listed strike past the lowest and the highest strike followed.
                    Assert.Equal(new[] { 70.0, 130 }, new[] { chart.ChartAreas[0].AxisX.Minimum, chart.ChartAreas[0].AxisX.Maximum });
                    // The volatility axis: 10% around the points and at most 6 points tall (the top 23 * 1.1 = 25.3, rounded; the
                    // bottom 21 * 0.9 = 18.9 raised to 25.3 - 6 and floored).
                    Assert.Equal(19.0, chart.ChartAreas[0].AxisY.Minimum);
                    Assert.Equal(25.0, chart.ChartAreas[0].AxisY.Maximum);
                }
            }
        }

        [Fact]
        public void ASampledSkewStaysWhileTheLiveSkewMoves()
        {
            DateTime expiry = DateTime.Today.AddDays(45);
            StrategyContext strategy = Strategy(new[] { expiry });
            using (var form = new Form { Width = 1100, Height = 600 })
            {
                var view = new CtlSkewnessSimplifiedView { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                view.Strategy = strategy;
                view.FullRedraw();
                Quote(view.Skewness1);
                view.FastRedraw();
                // Sample (the context menu's first item): the sampled series takes the put and call as they are now.
                view.SampleSkewness1();
                var controls = Field(view.Skewness1, "simplifiedView");
                var chart = (Chart)Field(controls, "ChartControl");
                Assert.Equal(new[] { 90.0, 110 }, chart.Series[0].Points.Select(p => p.XValue));
                Assert.Equal(new[] { 23.0, 21 }, chart.Series[0].Points.Select(p => p.YValues[0]));
                Assert.Equal("-2", ((Label)Field(controls, "SubtitleLabel")).Text);

                // The puts' volatility rises by 2: the live skew moves to -4, the sample keeps -2.
                var puts = (OptionSeriesLinks)Field(Field(view.Skewness1, "skewCalculator"), "putLinks");
                foreach (Option put in puts.Options)
                    put.Volatility += 2;
                view.FastRedraw();
                Assert.Equal(new[] { 25.0, 21 }, chart.Series[1].Points.Select(p => p.YValues[0]));
                Assert.Equal("-4", ((Label)Field(view.Skewness1, "headerLabel")).Text);
                Assert.Equal(new[] { 23.0, 21 }, chart.Series[0].Points.Select(p => p.YValues[0]));
                // Reset drops the sample.
                view.ResetSkewness1();
                Assert.Empty(chart.Series[0].Points);
            }
        }

        [Fact]
        public void AStrategyWithFewerExpiriesClearsTheChartsItDoesNotFill()
        {
            using (var form = new Form { Width = 1100, Height = 600 })
            {
                var view = new CtlSkewnessSimplifiedView { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                view.Strategy = Strategy(new[] { DateTime.Today.AddDays(30), DateTime.Today.AddDays(60), DateTime.Today.AddDays(90) });
                // The next strategy's chain has one expiry: the second and third charts keep no expiry of the first.
                DateTime expiry = DateTime.Today.AddDays(45);
                view.Strategy = Strategy(new[] { expiry });
                Assert.Equal(expiry, view.Skewness1.Selection.Expiry);
                Assert.Null(view.Skewness2.Selection);
                Assert.Null(view.Skewness3.Selection);
            }
        }

        [Fact]
        public void SavedSkewSampleIsTakenUpByAChartOfTheSameExpiry()
        {
            DateTime expiry = DateTime.Today.AddDays(45);
            StrategyContext strategy = Strategy(new[] { expiry });
            using (var form = new Form { Width = 1100, Height = 1000 })
            {
                var saved = new CtlSkewnessSimplifiedView { Dock = DockStyle.Top, Height = 480 };
                var loaded = new CtlSkewnessSimplifiedView { Dock = DockStyle.Bottom, Height = 480 };
                form.Controls.Add(saved);
                form.Controls.Add(loaded);
                form.Show();
                saved.Strategy = strategy;
                saved.FullRedraw();
                Quote(saved.Skewness1);
                saved.FastRedraw();
                saved.SampleSkewness1();
                TSkewChartData data = saved.Skewness1.BuildChartData();

                Assert.Equal(new[] { 110.0 }, data.CallData.Keys);
                Assert.Equal(new[] { 90.0 }, data.PutData.Keys);

                // The other view on the same strategy already shows that expiry, as every chart does once its strategy is
                // set; the saved sample of the put and the call is taken up, so saving that view again keeps it.
                loaded.Strategy = strategy;
                loaded.FullRedraw();
                Assert.Equal(expiry, loaded.Skewness1.Selection.Expiry);
                loaded.Skewness1.ApplyChartData(data);
                TSkewChartData again = loaded.Skewness1.BuildChartData();
                Assert.Equal(data.CallData, again.CallData);
                Assert.Equal(data.PutData, again.PutData);
                Assert.Equal(data.MarkDateTime, again.MarkDateTime);
            }
        }

        static object Field(object owner, string name) => owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    /// <summary>061: the implied-volatility comparison, opened on a form with two symbols' bars, shows for each date both
    /// symbols have the change of each in percent since the first such date and each one's implied volatility index.</summary>
    public class ImpliedCompareTests
    {
        static BarSerie Bars(DateTime first, int count, int seed, out List<Bar> list)
        {
            var random = new Random(seed);
            var bars = new BarSerie();
            list = new List<Bar>();
            double close = 100;
            for (int i = 0; i < count; i++)
            {
                double open = close;
                close *= 1 + 0.02 * (random.NextDouble() * 2 - 1);
                list.Add(new Bar(first.AddDays(i), open, Math.Max(open, close) * 1.01, Math.Min(open, close) * 0.99, close, 1000));
                bars.Append(list[i]);
            }
            return bars;
        }

        [Fact]
        public void TheComparisonPairsTheDatesOfBothSymbolsAndShowsTheirChangeAndImpliedVolatility()
        {
            // The second symbol's bars start ten days later: the two share 50 dates.
            BarSerie firstBars = Bars(new DateTime(2024, 1, 1), 60, 1, out List<Bar> first), secondBars = Bars(new DateTime(2024, 1, 11), 60, 2, out List<Bar> second);
            using (var form = new Form { Width = 900, Height = 600 })
            {
                var control = new ctlImpliedCompare { Dock = DockStyle.Fill, AutoDownload = false };
                form.Controls.Add(control);
                form.Show();
                control.Symbol1 = new SymbolSelection { Symbol = "AAA", Name = "AAA" };
                control.Symbol2 = new SymbolSelection { Symbol = "BBB", Name = "BBB" };
                control.TimeFrame = new PeriodicityPair(Periodicity.Daily, 1);
                control.Serie1 = firstBars;
                Application.DoEvents();
                control.Serie2 = secondBars;
                var chart = (Chart)typeof(ctlImpliedCompare).GetField("chart", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                var until = DateTime.Now.AddSeconds(10);
                while (chart.Series[0].Points.Count == 0 && DateTime.Now < until)
                    Application.DoEvents();

                TaSdkField Field(List<Bar> bars, Func<Bar, double> value) => new TaSdkField(bars.Select(value).ToArray());
                double[] Index(List<Bar> bars) => TechnicalAnalysis.IcebergVolatilityIndex(Field(bars, b => b.High), Field(bars, b => b.Low), Field(bars, b => b.Close)).Data;
                double[] firstIndex = Index(first), secondIndex = Index(second);
                // 50 shared dates, then ten empty points ahead.
                Assert.Equal(60, chart.Series[0].Points.Count);
                Assert.All(chart.Series.Select(s => s.Points.Skip(50)).SelectMany(p => p), p => Assert.True(p.IsEmpty));
                for (int k = 0; k < 50; k++)
                {
                    int i = k + 10;
                    Assert.Equal(first[i].Date.ToOADate(), chart.Series[0].Points[k].XValue, 6);
                    Assert.Equal(first[i].Close * 100 / first[10].Close - 100, chart.Series[0].Points[k].YValues[0], 9);
                    Assert.Equal(second[k].Close * 100 / second[0].Close - 100, chart.Series[1].Points[k].YValues[0], 9);
                    Assert.Equal(firstIndex[i], chart.Series[2].Points[k].YValues[0], 9);
                    Assert.Equal(secondIndex[k], chart.Series[3].Points[k].YValues[0], 9);
                }
            }
        }
    }
}
