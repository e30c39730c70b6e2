using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeTheoreticals;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using Xunit;

namespace Tests.VolatilitySmileChart
{
    /// <summary>061: the implied volatility smile chart, opened on a form, plots the volatility the chain gives for each strike.</summary>
    public class VolatilitySmileChartTests
    {
        [Fact]
        public void TheSmileShowsTheCallAndPutImpliedVolatilityOfEachStrike()
        {
            DateTime expiry = DateTime.Today.AddDays(30);
            double[] strikes = { 80, 85, 90, 95, 100, 105, 110, 115, 120 };
            var chain = new OptionChain();
            foreach (double strike in strikes)
                foreach (var series in new[] { OptionSeries.CALL, OptionSeries.PUT })
                    chain.Add(new OptionChainElement { Expiry = expiry, Strike = strike, Series = series, Symbol = new SymbolSelection { TradingClass = "ABC" } });
            var underlying = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "SMILE", Symbol = "SMILE" });
            underlying.SetOptionsChain(chain);
            underlying.Last = 100.0;
            // The chain's volatility surface: a 30-day curve of volatility multipliers by strike distance (percent) from the price.
            var curve = new TheoreticalCurve { Days = 30 };
            curve.AddPoint(-20, 1.6); curve.AddPoint(-10, 1.25); curve.AddPoint(0, 1.0); curve.AddPoint(10, 1.1); curve.AddPoint(20, 1.3);
            var call = new TheoreticalSurface { Type = OptionSeries.CALL };
            call.Curves.Add(30, curve);
            var put = new TheoreticalSurface { Type = OptionSeries.PUT };
            // The puts' curve is steeper on the low strikes, so each series shows the surface of its own kind.
            var putCurve = new TheoreticalCurve { Days = 30 };
            putCurve.AddPoint(-20, 1.8); putCurve.AddPoint(-10, 1.35); putCurve.AddPoint(0, 1.0); putCurve.AddPoint(10, 1.1); putCurve.AddPoint(20, 1.3);
            put.Curves.Add(30, putCurve);
            var surfaces = new TheoreticalSurfacesCollection();
            surfaces.Surfaces["ABC"] = Tuple.Create(call, put);
            underlying.CopyVolatilitySurfaces(surfaces);
            var strategy = new StrategyContext();
            Assert.True(strategy.AddSecurity(underlying));
            strategy.Calculate(DateTime.Today);

            using (var form = new Form { Width = 900, Height = 600 })
            {
                var control = new VolatilityCharts.ImpliedVolatilityChart2 { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                var chart = (Chart)typeof(VolatilityCharts.ImpliedVolatilityChart2).GetField("chart", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                control.Strategy = strategy;
                control.OptionChainSelection = new OptionChainTradingClassExpirySelection("ABC", expiry);
                control.FullRedraw();
                Application.DoEvents();

                double[] Volatilities(OptionSeries series) => strikes.Select(k => underlying.GetOptionVolatility(series, "ABC", expiry, DateTime.Now, k)).ToArray();
                // Series 2 holds the calls' and series 3 the puts' implied volatility, one point per strike of the selected expiry.
                Assert.Equal(strikes, chart.Series[2].Points.Select(p => p.XValue));
                Assert.Equal(Volatilities(OptionSeries.CALL), chart.Series[2].Points.Select(p => p.YValues[0]));
                Assert.Equal(strikes, chart.Series[3].Points.Select(p => p.XValue));
                Assert.Equal(Volatilities(OptionSeries.PUT), chart.Series[3].Points.Select(p => p.YValues[0]));
                // A smile: lowest at the money (base 20 x 1.0), higher on both wings.
                Assert.Equal(20.0, chart.Series[2].Points.Min(p => p.YValues[0]));
                Assert.Equal(100.0, chart.Series[2].Points.First(p => p.YValues[0] == 20.0).XValue);
                Assert.Equal(32.0, chart.Series[2].Points.First().YValues[0]);
                Assert.Equal(26.0, chart.Series[2].Points.Last().YValues[0]);
                Assert.Equal(36.0, chart.Series[3].Points.First().YValues[0]);
            }
        }
    }
}
