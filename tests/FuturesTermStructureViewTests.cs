using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.UI.Controls;
using Xunit;

namespace Tests.FuturesTermStructureView
{
    // 060's futures term structure view (IxroLio.UI.Controls.CtlFuturesTermStructure, a view 052's ctlChartsCompound
    // creates) on a Form under Xvfb: a strategy set on it is applied on the view's own thread (a posted message), which
    // colours the chart from the strategy's payoff template; with no data feed for the underlying no futures are loaded.
    public class FuturesTermStructureTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void TermStructureTakesTheStrategyOnItsOwnThreadAndItsTemplateColours()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "XYZ" });
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            strategy.PayoffTemplate.AtExpirySeriesColor = Color.Red;
            strategy.PayoffTemplate.AtNowSeriesColor = Color.Blue;

            using (var form = new Form { Width = 800, Height = 400 })
            {
                var view = new CtlFuturesTermStructure { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                view.Strategy = strategy;
                // not yet applied: the setter only posts the message
                Assert.Null(view.Strategy);
                var wait = System.Diagnostics.Stopwatch.StartNew();
                while (view.Strategy == null && wait.ElapsedMilliseconds < 30000)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(5);
                }
                Assert.Same(strategy, view.Strategy);

                Series price = (Series)typeof(CtlFuturesTermStructure).GetField("priceSeries", Any).GetValue(view);
                StripLine expiry = (StripLine)typeof(CtlFuturesTermStructure).GetField("expiryStripLine", Any).GetValue(view);
                Assert.Equal(Color.Red, price.Color);
                Assert.Equal(Color.Blue, expiry.BackColor);
                Assert.Empty(price.Points);
                form.Close();
            }
        }

        [Fact]
        public void ZoomingInPastASinglePointKeepsTheRangeInsteadOfThrowing()
        {
            using (var view = new CtlFuturesTermStructure())
            {
                Series price = (Series)typeof(CtlFuturesTermStructure).GetField("priceSeries", Any).GetValue(view);
                price.Points.AddXY(1, 100);
                // one wheel notch in: the start moves up by one and the end down by one, onto each other
                typeof(CtlFuturesTermStructure).GetMethod("ShiftChartWindow", Any).Invoke(view, new object[] { 1, -1, false });
                Assert.Null(typeof(CtlFuturesTermStructure).GetField("axisMinimum", Any).GetValue(view));
                Assert.Null(typeof(CtlFuturesTermStructure).GetField("axisMaximum", Any).GetValue(view));
            }
        }
    }
}
