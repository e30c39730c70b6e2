using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using DataFeed;
using galdaLio.Underlyings;
using IxroLio.Chain.Controls;
using Xunit;

namespace Tests.ChainControl
{
    public class ctlQuickComparisonTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // The comparison queues a redraw per strike and its 200 ms timer runs the queue; a live
        // feed asks for redraws more often than that.
        [Fact]
        public void RedrawsAskedForEvery50MillisecondsStillRun()
        {
            using (var comparison = new ctlQuickComparison())
            {
                MethodInfo wantsRedraw = typeof(ctlQuickComparison).GetMethod("ctlComparison_OnWantsRedraw", Any);
                var strike = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "XYZ" });
                int runs = 0;
                Action redraw = () => Interlocked.Increment(ref runs);

                var clock = Stopwatch.StartNew();
                while (clock.ElapsedMilliseconds < 1500 && Volatile.Read(ref runs) == 0)
                {
                    wantsRedraw.Invoke(comparison, new object[] { strike, redraw });
                    Thread.Sleep(50);
                }

                Assert.True(Volatile.Read(ref runs) > 0);
            }
        }
    }
}
