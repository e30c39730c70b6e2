using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.WhatIf;
using Xunit;

namespace Tests.ForwardTestRun
{
    // 062's forward test panel (ctlForwardTest, ForwardTestUi.ControlHelpers) in the what-if simulation window 066's workflow
    // list opens for a strategy: the panel takes a paper copy of the strategy, stands at the forward curve's first test
    // bar and steps the copy forward bar by bar.
    public class ForwardTestRunTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // A connected feed answering nothing.
        private sealed class FeedProxy : RealProxy
        {
            public FeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "get_DataFeedName" ? "TQ46" : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void TheWindowsPanelStepsACopyOfTheStrategyOverTheCurvesBars()
        {
            // The program's start registers the extension, so a strategy loaded from a file gets it back.
            WhatIfExtension.Initialize();
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { Symbol = "TQ46" });
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            // A stock that expires after the curve, so no step closes it (and asks about it).
            stock.ExpiryDate = new DateTime(2027, 1, 4);
            var history = new BarSerie();
            DateTime day = new DateTime(2026, 1, 5);
            for (int i = 0; i < 40; i++, day = day.AddDays(day.DayOfWeek == DayOfWeek.Friday ? 3 : 1))
                history.Append(new Bar(day, 100 + i % 5, 101 + i % 5, 99 + i % 5, 100 + i % 5, 1000));
            stock.SetHistoricalData(history, null);
            var whatIf = (WhatIfExtension)strategy.FindExtension(typeof(WhatIfExtension));
            whatIf.ForwardCurve.Segments.Add(new ForwardCurveSegment { StartDate = new DateTime(2026, 3, 2), EndDate = new DateTime(2026, 3, 20), StartPrice = 104, EndPrice = 120, TimeFrame = new PeriodicityPair(Periodicity.Daily, 1) });
            strategy.Calculate(DateTime.Today);

            // A connected feed, so the strategy's copy finds its feed when the panel loads it, and the delayed actions the
            // program starts with, which give the copy its extensions' data.
            DataManager.ConnectedDataFeeds["TQ46"] = (IDataFeed)new FeedProxy().GetTransparentProxy();
            // Actions other tests queued while no worker ran (the IB feed's login queues its disclaimer, shown modally on the
            // main form, which the window below becomes) are dropped first, so the worker runs only this test's.
            object pad = typeof(calneVo.DelayedActions).GetField("pad", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            lock (pad)
                ((System.Collections.IList)typeof(calneVo.DelayedActions).GetField("DelayActions", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
            calneVo.DelayedActions.Initialize();
            Form form = IxroLio.WhatIf.Forms.frmSimulation.CreateSimulationWindow(strategy);
            try
            {
                Control panel = form.Controls.Cast<Control>().Single(c => c.GetType().FullName == "ForwardTestUi.ControlHelpers");
                Type type = panel.GetType();
                object state = type.GetField("forwardTestState", Any).GetValue(panel);
                Func<string, object> read = name => state.GetType().GetField(name).GetValue(state);
                var started = (calneVo.ThreadSafeBool)read("IsStarted");
                for (DateTime limit = DateTime.Now.AddSeconds(40); !started.Value && DateTime.Now < limit; Thread.Sleep(10))
                    Application.DoEvents();
                Assert.True(started.Value);
                // A stray WM_USER + 1 (under Mono also the X11 driver's mouse-enter) finds no results posted: nothing changes.
                beeUI.UIExtensions.PostMessage(panel.Handle, 0x401, IntPtr.Zero, IntPtr.Zero);
                Application.DoEvents();

                var copy = (StrategyContext)type.GetProperty("Strategy").GetValue(panel);
                Assert.NotNull(copy);
                Assert.NotSame(strategy, copy);
                Assert.Same(copy, ((Control)read("strategyTrades")).GetType().GetProperty("Strategy").GetValue(read("strategyTrades")));
                var curve = (ForwardCurve)read("Curve");
                Assert.Same((copy.FindExtension(typeof(WhatIfExtension)) as WhatIfExtension).ForwardCurve, curve);
                Assert.Equal(40, curve.InitialBarIndex);
                Assert.Equal(40, (int)read("Iterations"));

                // Each step of the test's timer moves the copy to the next bar's date; the strategy the window opened for stays as it was.
                MethodInfo step = type.GetMethod("AdvanceSimulation");
                for (int bar = 41; bar <= 42; bar++)
                {
                    Assert.True((bool)step.Invoke(panel, new object[] { true }));
                    Assert.Equal(bar, (int)read("Iterations"));
                    Assert.Equal(curve.Bars.GetItem(bar).Date, copy.AtNowAnalysisDate);
                }
                Assert.NotEqual(copy.AtNowAnalysisDate, strategy.AtNowAnalysisDate);
            }
            finally
            {
                form.Dispose();
                DataManager.ConnectedDataFeeds.TryRemove("TQ46", out _);
                calneVo.DelayedActions.Terminate();
            }
        }
    }
}
