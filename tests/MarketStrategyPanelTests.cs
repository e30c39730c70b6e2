using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using IxroLio.Tools;
using PremiumIntelligenceUi;
using Xunit;

namespace Tests.MarketStrategyPanel
{
    /// <summary>
    /// 059 market strategy panel (ctlMarketStrategy), opened as the main program's OpenMarketStrategyPanel opens it, for a
    /// feed and a symbol. Its calculator (DpdCalculator) gets its call and put results from a pass that is not in the source;
    /// the tests put the results in its place and raise its redraw from another thread, as that pass would.
    /// </summary>
    public class MarketStrategyPanelTests
    {
        private sealed class FeedProxy : RealProxy
        {
            public FeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        private static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static SymbolGridControl.ChartPanelControls View(ctlMarketStrategy panel)
        {
            return (SymbolGridControl.ChartPanelControls)typeof(ctlMarketStrategy).GetField("chartView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // What the calculator's pass (not in the source) would leave: one row of call and put values by strike around the
        // underlying's last price, then its redraw raised from its own thread.
        private static void Compute(DpdCalculator calculator, double last, double strikeStep, IDictionary<double, double> calls, IDictionary<double, double> puts)
        {
            calculator.StrikeStep = strikeStep;
            calculator.CallResults.Add(new ConcurrentDictionary<double, double>(calls));
            calculator.PutResults.Add(new ConcurrentDictionary<double, double>(puts));
            Field<List<double>>(calculator, "lastPrices").Add(last);
            typeof(DpdCalculator).GetProperty("ValidData").SetValue(calculator, true);
            var redraw = (DpdCalculator.OnRedrawDelegate)typeof(DpdCalculator).GetField("OnRedraw", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(calculator);
            // a thread of its own: a task's Wait may run it inline on this, the control's, thread
            var raiser = new Thread(() => redraw(calculator));
            raiser.Start();
            raiser.Join();
        }

        private static IEnumerable<Tuple<double, double>> Points(Chart chart)
        {
            return chart.Series[0].Points.Select(p => Tuple.Create(p.XValue, p.YValues[0])).ToList();
        }

        private static ctlMarketStrategy Open(Form form, SymbolSelection symbol)
        {
            var panel = new ctlMarketStrategy((IDataFeed)new FeedProxy().GetTransparentProxy(), symbol, Environment.CurrentDirectory) { Dock = DockStyle.Fill };
            form.Controls.Add(panel);
            form.Show();
            Pump();
            return panel;
        }

        [Fact]
        public void ThePanelOpensForASymbolAndChartsTheLevelsOfItsCalculatorsResults()
        {
            // After the chart, the panel fills its report text by replacing the decoded placeholders, which give "" as
            // their string tables are not in the source: string.Replace refuses an empty one, and the error goes to the
            // UI thread's handler, as the program's own handler would take it.
            var errors = new List<Exception>();
            ThreadExceptionEventHandler onError = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += onError;
            try
            {
                var symbol = new SymbolSelection { Symbol = "XYZ", Name = "XYZ Corp" };
                using (var form = new Form { Width = 900, Height = 600 })
                {
                    var panel = Open(form, symbol);

                    var view = View(panel);
                    Assert.Same(symbol, panel.Symbol);
                    Assert.Equal("XYZ Corp", view.PayoffChart.Titles[1].Text);

                    // Last 100, step 5. Call values per point of distance: 105 0.8, 110 0.8, 115 0.4, 120 0.1, 125 0.2 (sum 2.3);
                    // puts 95 0.1, 90 0.05 (sum 0.15): a call/put ratio of 3 or more, so the calls take level 3.
                    Compute(view.Calculator, 100, 5,
                        new Dictionary<double, double> { { 105, 4 }, { 110, 8 }, { 115, 6 }, { 120, 2 }, { 125, 5 } },
                        new Dictionary<double, double> { { 95, 0.5 }, { 90, 0.5 } });
                    Pump();

                    // The peak is the last strike before the raw call value first drops (110, weight 1), the trough the
                    // last before it rises again (120, weight -1), level 3 projects twice the move beyond the trough (140,
                    // weight 2), and the low side is padded ten steps below the lowest level with its weight (60, 1).
                    Assert.Equal(new[] { Tuple.Create(60d, 1d), Tuple.Create(110d, 1d), Tuple.Create(120d, -1d), Tuple.Create(140d, 2d) }, Points(view.PayoffChart));
                    Assert.Equal(100d, view.PayoffChart.ChartAreas[0].AxisX.StripLines[0].IntervalOffset);
                    Assert.Equal(5d, Field<beeUI.beeDoubleInput>(panel, "strikeStepInput").Value);
                }
                Assert.IsType<ArgumentException>(Assert.Single(errors));
            }
            finally
            {
                Application.ThreadException -= onError;
            }
        }

        [Fact]
        public void PutsTakingLevelThreeProjectOneMoveBelowTheTroughWhereTwoWouldReachZero()
        {
            var errors = new List<Exception>();
            ThreadExceptionEventHandler onError = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += onError;
            try
            {
                using (var form = new Form { Width = 900, Height = 600 })
                {
                    var view = View(Open(form, new SymbolSelection { Symbol = "XYZ" }));

                    // Last 30, step 5. Put values per point of distance: 25 0.4, 20 0.6, 15 0.2, 10 0.05, 5 0.16; one call
                    // 35 0.1: the puts take level 3. Peak 20, trough 10: twice the move below the trough is -10, so the
                    // level goes one move below it (0) at single weight; the high side is padded ten steps up (70).
                    Compute(view.Calculator, 30, 5,
                        new Dictionary<double, double> { { 35, 0.5 } },
                        new Dictionary<double, double> { { 25, 2 }, { 20, 6 }, { 15, 3 }, { 10, 1 }, { 5, 4 } });
                    Pump();

                    Assert.Equal(new[] { Tuple.Create(0d, 1d), Tuple.Create(10d, -1d), Tuple.Create(20d, 1d), Tuple.Create(70d, 1d) }, Points(view.PayoffChart));
                }
                Assert.IsType<ArgumentException>(Assert.Single(errors));
            }
            finally
            {
                Application.ThreadException -= onError;
            }
        }

        [Fact]
        public void ANewStrikeStepClearsTheChartAndGoesToTheCalculatorAndRefreshBuildsANewCalculator()
        {
            var errors = new List<Exception>();
            ThreadExceptionEventHandler onError = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += onError;
            try
            {
                var symbol = new SymbolSelection { Symbol = "XYZ" };
                using (var form = new Form { Width = 900, Height = 600 })
                {
                    var panel = Open(form, symbol);
                    var view = View(panel);
                    Compute(view.Calculator, 100, 5,
                        new Dictionary<double, double> { { 105, 4 }, { 110, 8 }, { 115, 6 }, { 120, 2 }, { 125, 5 } },
                        new Dictionary<double, double> { { 95, 0.5 }, { 90, 0.5 } });
                    Pump();
                    Assert.NotEmpty(Points(view.PayoffChart));

                    var input = Field<beeUI.beeDoubleInput>(panel, "strikeStepInput");
                    input.Value = 2.5;
                    Pump();
                    Assert.Empty(Points(view.PayoffChart));
                    Assert.True(view.PayoffChart.Titles[0].Visible);
                    Assert.Equal(2.5, view.Calculator.StrikeStep);

                    // The results are older than an hour (the pass never stamped them), so the refresh button replaces
                    // the calculator by a new one for the same symbol.
                    var old = view.Calculator;
                    Field<DevComponents.DotNetBar.ButtonX>(panel, "actionButton").PerformClick();
                    Pump();
                    Assert.NotSame(old, view.Calculator);
                    Assert.Same(symbol, view.Calculator.Symbol);
                    Assert.False(Field<DevComponents.DotNetBar.ButtonX>(panel, "actionButton").Enabled);
                }
                Assert.IsType<ArgumentException>(Assert.Single(errors));
            }
            finally
            {
                Application.ThreadException -= onError;
            }
        }
    }
}
