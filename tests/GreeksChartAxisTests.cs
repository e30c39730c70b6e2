using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.UI.Controls;
using Xunit;

namespace Tests.GreeksChartAxis
{
    /// <summary>060's greeks chart (the view 052's ctlChartsCompound creates): a move of its range slider (and a series toggled
    /// in its legend) fits the bars' value axis to the bars shown (ResetAxisX, through beeUI's AutoRecalculateYScale as
    /// 048's charts do).</summary>
    public class GreeksChartAxisTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void TheBarsAxisSpansTheShownBars()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "XYZ" });
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            Assert.NotNull(stock.AddTrade(100, TradeLimitPrice.USER_DEFINED_PRICE, 100));
            var call = new OptionBlackScholesCall(null, new SymbolSelection());
            call.Strike = 100;
            call.FixedVolatility = 20;
            call.ExpiryDate = DateTime.Today.AddDays(60);
            call.Underlying = stock;
            Assert.True(strategy.AddSecurity(call));
            Assert.NotNull(call.AddTrade(-2, TradeLimitPrice.USER_DEFINED_PRICE, 4.5));
            strategy.Calculate(DateTime.Today);

            using (var form = new Form { Width = 900, Height = 400 })
            {
                var view = new CtlStrategyGreeksChart { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                view.Strategy = strategy;
                view.DisplayType = CtlStrategyGreeksChart.ChartType.ATNOW;
                view.FullRedraw();

                var chart = (Chart)typeof(CtlStrategyGreeksChart).GetField("chart", Any).GetValue(view);
                // The range slider's move ends by resetting the bars' value axis (ResetAxisX).
                typeof(CtlStrategyGreeksChart).GetMethod("ResetAxisX", Any).Invoke(view, null);
                var bars = chart.Series.Where(x => x.YAxisType == AxisType.Primary && x.Enabled).SelectMany(x => x.Points).SelectMany(p => p.YValues).ToList();
                Assert.NotEmpty(bars);
                Axis axis = chart.ChartAreas[0].AxisY;
                Assert.Equal(bars.Min(), axis.Minimum, 6);
                Assert.Equal(bars.Max(), axis.Maximum, 6);
            }
        }
    }
}
