using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using IxroLio.Payoff.Controls;
using Xunit;

namespace Tests.StrategyPayoffCharts
{
    /// <summary>Jobs of 052's payoff charts (the strategy's ctlChartsCompound, ribbon job 41): the comparison payoff chart
    /// pans its price window under a left drag and lists each curve's value at the cursor; the history risk/reward chart's
    /// refresh timer tints the payoff area by the strategy's P/L; the history chart's simulated level lines are the Monte
    /// Carlo final price extremes.</summary>
    public class PayoffChartJobsTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        private static object Field(object o, string name) => o.GetType().GetField(name, Any).GetValue(o);

        private static void Handler(object o, string name, MouseEventArgs e) => o.GetType().GetMethod(name, Any).Invoke(o, new object[] { null, e });

        private static StrategyContext MakeStrategy(double stockTrade, params (double strike, double qty, double price)[] calls)
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            if (stockTrade > 0)
                Assert.NotNull(stock.AddTrade(1, TradeLimitPrice.USER_DEFINED_PRICE, stockTrade));
            foreach (var (strike, qty, price) in calls)
            {
                var call = new OptionBlackScholesCall(null, new SymbolSelection());
                call.Strike = strike;
                call.FixedVolatility = 20;
                call.ExpiryDate = DateTime.Today.AddDays(60);
                call.Underlying = stock;
                Assert.True(strategy.AddSecurity(call));
                Assert.NotNull(call.AddTrade(qty, TradeLimitPrice.USER_DEFINED_PRICE, price));
            }
            strategy.Calculate(DateTime.Today);
            return strategy;
        }

        [Fact]
        public void TheComparisonChartPansUnderADragAndListsTheCurvesAtTheCursor()
        {
            var spread = MakeStrategy(0, (100, 1, 5), (110, -1, 2));
            var call = MakeStrategy(0, (105, 1, 2));
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var payoff = new ctlComparisonPayoff { Dock = DockStyle.Fill };
                form.Controls.Add(payoff);
                form.Show();
                payoff.WorkingStrategies = new List<StrategyContext> { call, null, null, null };
                payoff.Strategy = spread;
                payoff.FullRedraw();
                var main = (Series)Field(payoff, "primarySeries");
                for (var until = DateTime.Now.AddSeconds(20); main.Points.Count < 250 && DateTime.Now < until; Thread.Sleep(10))
                    Application.DoEvents();
                Assert.Equal(250, main.Points.Count);

                var chart = (Chart)Field(payoff, "payoffChart");
                payoff.HasCrosshair = true;
                // The chart's cell in its layout leaves it one pixel wide here; a user sees it at its form's width.
                chart.Size = new Size(800, 500);
                // The price window: the one the chart computed for its curves (its zoom and pan keep their own).
                var bounds = new object[] { 0d, 0d };
                Assert.True((bool)payoff.GetType().GetMethod("IsWithinBounds", Any).Invoke(payoff, bounds));
                double min = (double)bounds[0], max = (double)bounds[1];

                // Hovering over the middle of the plot lists the strategy's curve at that price.
                var area = chart.ChartAreas[0];
                int x = (int)((area.Position.X + area.Position.Width * (area.InnerPlotPosition.X + area.InnerPlotPosition.Width / 2) / 100) * chart.ClientSize.Width / 100);
                Handler(payoff, "OnChartMouseMove2", new MouseEventArgs(MouseButtons.None, 0, x, 200, 0));
                var lines = (List<Tuple<string, Color, string>>)Field(Field(payoff, "crossHairHelper"), "lines");
                Assert.Contains(lines, l => l.Item1 == main.Name);

                // A left drag of a tenth of the chart's width moves the window down by a tenth of its range.
                Handler(payoff, "OnChartMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 500, 200, 0));
                Handler(payoff, "OnChartMouseMove2", new MouseEventArgs(MouseButtons.Left, 0, 500 + chart.ClientSize.Width / 10, 200, 0));
                double shift = (chart.ClientSize.Width / 10) / (double)chart.ClientSize.Width * (max - min);
                Assert.Equal(min - shift, area.AxisX.Minimum, 6);
                Assert.Equal(max - shift, area.AxisX.Maximum, 6);
                Assert.Equal(min - shift, (double)Field(payoff, "lastPrice"), 6);
            }
        }

        [Fact]
        public void TheComparisonChartsRebuiltCurvesStayInsideItsPriceWindow()
        {
            var spread = MakeStrategy(0, (100, 1, 5), (110, -1, 2));
            var call = MakeStrategy(0, (105, 1, 2));
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var payoff = new ctlComparisonPayoff { Dock = DockStyle.Fill };
                form.Controls.Add(payoff);
                form.Show();
                payoff.WorkingStrategies = new List<StrategyContext> { call, null, null, null };
                payoff.Strategy = spread;
                payoff.FullRedraw();
                var main = (Series)Field(payoff, "primarySeries");
                for (var until = DateTime.Now.AddSeconds(20); main.Points.Count < 250 && DateTime.Now < until; Thread.Sleep(10))
                    Application.DoEvents();
                Assert.Equal(250, main.Points.Count);
                var bounds = new object[] { 0d, 0d };
                Assert.True((bool)payoff.GetType().GetMethod("IsWithinBounds", Any).Invoke(payoff, bounds));
                double min = (double)bounds[0], max = (double)bounds[1];

                // A partial redraw has the worker rebuild the 750-point at-now curve for that window.
                payoff.GetType().GetMethod("BuildComparisonPayoffChart", Any).Invoke(payoff, null);
                var atNow = (System.Collections.Concurrent.ConcurrentDictionary<double, double>)Field(Field(payoff, "calculator"), "spotPriceCache");
                Assert.Equal(750, atNow.Count);
                Assert.Equal(min, atNow.Keys.Min(), 6);
                Assert.InRange(atNow.Keys.Max(), min, max);
            }
        }

        [Fact]
        public void TheRiskRewardTimerTintsThePayoffAreaByTheProfitOrLoss()
        {
            // The stock bought at 90 stands at 100: a profit.
            var strategy = MakeStrategy(0, (90, 1, 2));
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var chart = new ctlXHistoryRiskReward { Dock = DockStyle.Fill };
                form.Controls.Add(chart);
                form.Show();
                chart.ShowNoData = false;
                chart.TimeFrame = new PeriodicityPair(Periodicity.Daily, 1);
                chart.Strategy = strategy;
                // As ctlChartsCompound sets it: the history redraws by the timer, which RedrawPagerItem runs.
                chart.UseTimerToRedrawHistoricalData = true;
                // Its P/L at now as a live calculation leaves it (after the chart's own calculation): a profit of 5.
                typeof(StrategyContext).GetProperty("AtNow").SetValue(strategy, 5.0);
                Assert.True(strategy.ProfitLoss > 0);
                var areas = ((Chart)Field(chart, "chart")).ChartAreas;
                areas[1].BackColor = Color.Empty;
                ((System.Windows.Forms.Timer)Field(chart, "refreshTimer")).Enabled = true;
                // The tint comes every 200th tick, and the timer's interval grows to twice a tick's work (50 ms steps).
                for (var until = DateTime.Now.AddSeconds(60); areas[1].BackColor == Color.Empty && DateTime.Now < until; Thread.Sleep(10))
                    Application.DoEvents();
                Assert.Contains(areas[1].BackColor, new[] { Color.FromArgb(207, 255, 207), Color.FromArgb(0, 48, 0) });
            }
        }

        [Fact]
        public void TheSimulatedLevelsAreTheMonteCarloFinalPriceExtremes()
        {
            var strategy = MakeStrategy(90);
            var getValue = typeof(ctlChartsCompound).GetMethod("GetStrategyValue", Any);
            // No simulation run yet: no level.
            Assert.Equal(0d, (double)getValue.Invoke(null, new object[] { strategy, 825, 796 }));

            var mc = new Montecarlo.Montecarlo();
            mc.Genera(100.0, 0.02, 20, 500);
            typeof(StrategyContext).GetProperty("MontecarloSimulation").SetValue(strategy, mc);
            double lowest, highest;
            mc.GetFinalPricesExtremes(out lowest, out highest);
            Assert.True(lowest < highest);
            // The call sites' keys of the lower and upper level lines (ctlXHistoryRiskReward.PayoffRendering).
            Assert.Equal(lowest, (double)getValue.Invoke(null, new object[] { strategy, 825, 796 }));
            Assert.Equal(highest, (double)getValue.Invoke(null, new object[] { strategy, 981, 1011 }));
        }
    }
}
