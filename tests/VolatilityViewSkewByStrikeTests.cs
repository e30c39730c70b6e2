using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeTheoreticals;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Volatility.Controls;
using VolatilityCharts;
using Xunit;

namespace Tests.VolatilityViewSkewByStrike
{
    /// <summary>061: the volatility view (ctlVolatility) opens with a strategy whose chain has a volatility smile; on its
    /// skew-by-strike tab the first chart takes the chain's first expiry and plots the smile per strike.</summary>
    public class VolatilityViewTests
    {
        static readonly double[] Strikes = { 80, 85, 90, 95, 100, 105, 110, 115, 120 };

        static StrategyContext Strategy(DateTime expiry)
        {
            var chain = new OptionChain();
            foreach (double strike in Strikes)
                foreach (var series in new[] { OptionSeries.CALL, OptionSeries.PUT })
                    chain.Add(new OptionChainElement { Expiry = expiry, Strike = strike, Series = series, Symbol = new SymbolSelection { TradingClass = "ABC" } });
            var underlying = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "SMILE", Symbol = "SMILE" });
            underlying.SetOptionsChain(chain);
            underlying.Last = 100.0;
            var curve = new TheoreticalCurve { Days = 30 };
            curve.AddPoint(-20, 1.6); curve.AddPoint(-10, 1.25); curve.AddPoint(0, 1.0); curve.AddPoint(10, 1.1); curve.AddPoint(20, 1.3);
            var call = new TheoreticalSurface { Type = OptionSeries.CALL };
            call.Curves.Add(30, curve);
            var put = new TheoreticalSurface { Type = OptionSeries.PUT };
            put.Curves.Add(30, curve);
            var surfaces = new TheoreticalSurfacesCollection();
            surfaces.Surfaces["ABC"] = Tuple.Create(call, put);
            underlying.CopyVolatilitySurfaces(surfaces);
            var strategy = new StrategyContext();
            Assert.True(strategy.AddSecurity(underlying));
            strategy.Calculate(DateTime.Today);
            return strategy;
        }

        static T Field<T>(object o, string name)
            => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        [Fact]
        public void TheSkewByStrikeTabPlotsTheSmileOfTheChainsFirstExpiry()
        {
            DateTime expiry = DateTime.Today.AddDays(30);
            using (var form = new Form { Width = 1200, Height = 700 })
            {
                var view = new ctlVolatility { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                view.Strategy = Strategy(expiry);
                var tabs = Field<DevComponents.DotNetBar.SuperTabControl>(view, "tabControl");
                tabs.SelectedTab = Field<DevComponents.DotNetBar.SuperTabItem>(view, "tabSkewByStrike");
                Assert.Equal(ctlVolatility.ViewMode.VIEW_SKEW_BY_STRIKE, view.CurrentView);

                var skew = Field<ImpliedVolatilityPanel>(view, "ImpliedSkewByStrike");
                ImpliedVolatilityChart2 first = skew.spotSeries;
                Assert.Equal("ABC", view.SkewByStrikeSelection1.TradingClass);
                Assert.Equal(expiry, view.SkewByStrikeSelection1.Expiry);
                // The chains load on a task; the host's redraw reaches the chart once the load is done.
                MethodInfo active = typeof(ImpliedVolatilityChart2).GetMethod("ReadActive", BindingFlags.Instance | BindingFlags.NonPublic);
                Series calls = Field<Chart>(first, "chart").Series[2];
                for (var until = DateTime.Now.AddSeconds(20); calls.Points.Count == 0 && DateTime.Now < until; System.Threading.Thread.Sleep(20))
                {
                    Application.DoEvents();
                    if ((bool)active.Invoke(first, null)) view.FullRedraw();
                }
                // One point a strike: 20 at the money (base 20 x 1.0), 32 and 26 on the wings.
                Assert.Equal(Strikes, calls.Points.Select(p => p.XValue));
                Assert.Equal(new[] { 32.0, 20.0, 26.0 }, new[] { calls.Points[0].YValues[0], calls.Points[4].YValues[0], calls.Points[8].YValues[0] });
            }
        }
    }
}
