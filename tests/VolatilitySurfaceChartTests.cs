using System;
using System.Reflection;
using System.Windows.Forms;
using beeTheoreticals;
using beeTheoreticalsUI.Controls;
using DataFeed;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Xunit;

namespace Tests.VolatilitySurfaceChart
{
    public class VolatilitySurfaceTests
    {
        // Job 28 (volatility views): the surface control computes one volatility per (days, strike) over the
        // chain's strikes on a worker task, posts itself a message and draws the points into its chart.
        [Fact]
        public void DrawSurface_PlotsOneVolatilityPerDayAndStrikeOfTheChain()
        {
            var control = new ctlVolatilitySurface();
            var chain = new OptionChain();
            DateTime expiry = DateTime.Today.AddDays(30);
            foreach (double strike in new[] { 90.0, 100.0, 110.0 })
                chain.Add(new OptionChainElement { Expiry = expiry, Strike = strike, Series = OptionSeries.CALL });
            control.OptionChain = chain;

            // An empty surface has no curves: every point falls back to the base volatility passed in.
            control.DrawSurface(new TheoreticalSurface(), 30, 100);

            var nevron = (NChartControl)typeof(ctlVolatilitySurface).GetField("_nevronControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
            var series = (NTriangulatedSurfaceSeries)((NChart)nevron.Charts[0]).Series[0];
            for (int i = 0; i < 100 && series.Values.Count == 0; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }

            Assert.Equal(TheoreticalCurve.DefaultDaysToMaturity.Length * 3, series.Values.Count);
            Assert.All(series.Values, v => Assert.Equal(30, v));
            Assert.Equal(new[] { 90.0, 100.0, 110.0 }, new[] { series.ZValues[0], series.ZValues[1], series.ZValues[2] });
            Assert.Equal(TheoreticalCurve.DefaultDaysToMaturity[0], series.XValues[0]);
            control.Dispose();
        }
    }
}
