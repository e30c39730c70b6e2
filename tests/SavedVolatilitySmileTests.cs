using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeTheoreticals;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Volatility.Classes;
using VolatilityCharts;
using Xunit;

namespace Tests.SavedVolatilitySmile
{
    /// <summary>061: a volatility smile saved with the volatility view's data (compressed, with a format marker) shows again
    /// when loaded into a smile chart of a chain that has no volatility surface.</summary>
    public class SavedSmileTests
    {
        static readonly double[] Strikes = { 80, 85, 90, 95, 100, 105, 110, 115, 120 };

        static StrategyContext Strategy(DateTime expiry, bool withSurface)
        {
            var chain = new OptionChain();
            foreach (double strike in Strikes)
                foreach (var series in new[] { OptionSeries.CALL, OptionSeries.PUT })
                    chain.Add(new OptionChainElement { Expiry = expiry, Strike = strike, Series = series, Symbol = new SymbolSelection { TradingClass = "ABC" } });
            var underlying = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "SMILE", Symbol = "SMILE" });
            underlying.SetOptionsChain(chain);
            underlying.Last = 100.0;
            if (withSurface)
            {
                var curve = new TheoreticalCurve { Days = 30 };
                curve.AddPoint(-20, 1.6); curve.AddPoint(-10, 1.25); curve.AddPoint(0, 1.0); curve.AddPoint(10, 1.1); curve.AddPoint(20, 1.3);
                var call = new TheoreticalSurface { Type = OptionSeries.CALL };
                call.Curves.Add(30, curve);
                var put = new TheoreticalSurface { Type = OptionSeries.PUT };
                put.Curves.Add(30, curve);
                var surfaces = new TheoreticalSurfacesCollection();
                surfaces.Surfaces["ABC"] = Tuple.Create(call, put);
                underlying.CopyVolatilitySurfaces(surfaces);
            }
            var strategy = new StrategyContext();
            Assert.True(strategy.AddSecurity(underlying));
            strategy.Calculate(DateTime.Today);
            return strategy;
        }

        static Chart ChartOf(ImpliedVolatilityChart2 control) =>
            (Chart)typeof(ImpliedVolatilityChart2).GetField("chart", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);

        // A new strategy or selection loads the chains on a task; the chart applies loaded data once that load is done.
        static void WaitForLoad(ImpliedVolatilityChart2 control)
        {
            MethodInfo active = typeof(ImpliedVolatilityChart2).GetMethod("ReadActive", BindingFlags.Instance | BindingFlags.NonPublic);
            DateTime until = DateTime.Now.AddSeconds(20);
            while (!(bool)active.Invoke(control, null) && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True((bool)active.Invoke(control, null));
        }

        static double[] Values(Series series) => series.Points.Select(p => p.YValues[0]).ToArray();

        [Fact]
        public void ASavedSmileShowsAgainOnAChainWithoutSurface()
        {
            DateTime expiry = DateTime.Today.AddDays(30);
            using (var form = new Form { Width = 900, Height = 600 })
            {
                var smile = new ImpliedVolatilityChart2 { Dock = DockStyle.Top, Height = 280 };
                var loaded = new ImpliedVolatilityChart2 { Dock = DockStyle.Bottom, Height = 280 };
                form.Controls.Add(smile);
                form.Controls.Add(loaded);
                form.Show();
                smile.Strategy = Strategy(expiry, true);
                smile.OptionChainSelection = new OptionChainTradingClassExpirySelection("ABC", expiry);
                WaitForLoad(smile);
                smile.FullRedraw();
                Application.DoEvents();
                double[] calls = Values(ChartOf(smile).Series[2]);
                // The smile: 20 at the money (base 20 x 1.0), 32 and 26 on the wings.
                Assert.Equal(new[] { 32.0, 20.0, 26.0 }, new[] { calls[0], calls[4], calls[8] });

                List<byte> bytes = new TVolatilityViewData { StrikeSkew2Data = smile.BuildChartData() }.ToBytes();
                TVolatilityViewData restored = TVolatilityViewData.FromBytes(bytes);
                Assert.Null(restored.StrikeSkew1Data);
                Assert.Equal("ABC", restored.StrikeSkew2Data.TradingClass);
                Assert.Equal(expiry, restored.StrikeSkew2Data.Expiry);

                // The other chain has no surface: its own curves are flat until the saved smile is applied on its next redraw.
                loaded.Strategy = Strategy(expiry, false);
                loaded.OptionChainSelection = new OptionChainTradingClassExpirySelection("ABC", expiry);
                WaitForLoad(loaded);
                loaded.FullRedraw();
                Application.DoEvents();
                Assert.NotEqual(calls, Values(ChartOf(loaded).Series[2]));
                loaded.ApplyChartData(restored.StrikeSkew2Data);
                loaded.FullRedraw();
                Application.DoEvents();
                Assert.Equal(Strikes, ChartOf(loaded).Series[2].Points.Select(p => p.XValue));
                Assert.Equal(calls, Values(ChartOf(loaded).Series[2]));
                Assert.Equal(Values(ChartOf(smile).Series[3]), Values(ChartOf(loaded).Series[3]));
            }
        }

        [Fact]
        public void DataWithoutTheViewDataMarkerLoadsNothing()
        {
            // The same layout (compressed, a length-prefixed block), but the block starts with another marker.
            using (var file = new MemoryStream())
            {
                using (var zip = new GZipStream(file, CompressionMode.Compress, true))
                using (var writer = new BinaryWriter(zip))
                {
                    writer.Write(8L);
                    writer.Write(270708382);
                    writer.Write(2);
                }
                Assert.Null(TVolatilityViewData.FromBytes(file.ToArray().ToList()));
            }
            Assert.Null(TVolatilityViewData.FromBytes(new List<byte>()));
        }
    }
}
