using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Chain.Controls;
using Xunit;

namespace Tests.SimpleOptionChain
{
    // 047: the simple option chain (CtlSimpleChain, the chain 049's gamma scalping panel holds)
    // opens on a chain made through 027's own types: its call grid and its put grid show one row per strike.
    public class SimpleChainTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // A feed as the underlying sees it: a name; every other call answers the empty value of its type.
        private sealed class FeedProxy : RealProxy
        {
            public FeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "get_DataFeedName" ? "W19Feed"
                    : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        private static readonly double[] Strikes = { 90, 100, 110 };

        private static StrategyContext MakeStrategy(out Underlying underlying, params DateTime[] expiries)
        {
            var symbol = new SymbolSelection { Symbol = "XYZ" };
            var stock = new UnderlyingStock((IDataFeed)new FeedProxy().GetTransparentProxy(), symbol);
            // No feed serves this chain: the download every new underlying starts (a second later) is called off.
            stock.AbortDownloadThread();
            var strategy = new StrategyContext();
            // The strategy's main underlying (set otherwise by its first calculation).
            strategy.SetUserDefinedMainUnderlying(stock);
            stock.Last = 100;
            var chain = new OptionChain();
            foreach (DateTime expiry in expiries)
            foreach (double strike in Strikes)
                foreach (OptionSeries series in new[] { OptionSeries.CALL, OptionSeries.PUT })
                    chain.Add(new OptionChainElement { Expiry = expiry, Strike = strike, Series = series, Symbol = new SymbolSelection { Symbol = "XYZ " + series + strike, TradingClass = "XYZ" } });
            stock.SetOptionsChain(chain);
            underlying = stock;
            return strategy;
        }

        // The first layout arms the relayout and subscription timers: they run while the window lives.
        private static void Settle()
        {
            DateTime until = DateTime.Now.AddSeconds(1);
            while (DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(20); }
        }

        private static beeSuperGrid GridOf(object panel) => (beeSuperGrid)panel.GetType().GetField("grid", Any).GetValue(panel);

        [Fact]
        public void TheChainOpensWithARowPerStrikeInTheCallAndPutGrids()
        {
            DateTime expiry = DateTime.Today.AddDays(30);
            StrategyContext strategy = MakeStrategy(out Underlying stock, expiry);
            var form = new Form { Size = new Size(900, 600) };
            var chainControl = new CtlSimpleChain { Dock = DockStyle.Fill };
            try
            {
                form.Controls.Add(chainControl);
                form.Show();
                chainControl.Strategy = strategy;
                chainControl.FullRedraw();
                Settle();

                object calls = typeof(CtlSimpleChain).GetField("chainPanel", Any).GetValue(chainControl);
                object holder = typeof(CtlSimpleChain).GetField("comparisonPanel", Any).GetValue(chainControl);
                object puts = holder.GetType().GetField("Components", Any).GetValue(holder);
                foreach (var (panel, series) in new[] { (calls, OptionSeries.CALL), (puts, OptionSeries.PUT) })
                {
                    GridPanel grid = GridOf(panel).PrimaryGrid;
                    Assert.Equal(3, grid.VirtualRowCount);

                    List<GridRow> rows = grid.Rows.Cast<GridRow>().ToList();
                    Assert.Equal(Strikes, rows.Select(r => (double)r.Tag));
                    // The strike column shows each row's strike.
                    Assert.Equal(Strikes, rows.Select(r => (double)r.Cells.Cast<GridCell>().Single(c => c.GridColumn.Tag is GenericColumnTag t && t.columnID.ToString() == "none").Value));
                    // The expiry's column group covers its columns, and their cells hold the chain row of this
                    // grid's series at the row's strike.
                    foreach (GridRow row in rows)
                    {
                        var elements = row.Cells.Cast<GridCell>().Select(c => c.Tag).Where(t => t != null)
                            .Select(t => (OptionChainElement)t.GetType().GetMethod("GetChainElement").Invoke(t, null)).ToList();
                        Assert.NotEmpty(elements);
                        Assert.All(elements, e => { Assert.Equal(series, e.Series); Assert.Equal((double)row.Tag, e.Strike); Assert.Equal(expiry, e.Expiry); });
                    }
                    Assert.Single(grid.ColumnHeader.GroupHeaders);
                }
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
            Assert.True(chainControl.IsDisposed);
        }

        // With one expiry chosen (SingleExpiry, which 049's gamma scalping panel sets), both grids show only that
        // expiry's column group; with none, each expiry gets its own group.
        [Fact]
        public void ASingleExpiryLeavesOnlyItsColumnGroup()
        {
            DateTime near = DateTime.Today.AddDays(30), far = DateTime.Today.AddDays(60);
            StrategyContext strategy = MakeStrategy(out Underlying stock, near, far);
            OptionChainTradingClassExpirySelection farSelection = stock.OptionsChain.GetTradingClassesAndExpiries().Single(s => s.Expiry == far);
            var form = new Form { Size = new Size(900, 600) };
            var chainControl = new CtlSimpleChain { Dock = DockStyle.Fill };
            try
            {
                form.Controls.Add(chainControl);
                form.Show();
                chainControl.Strategy = strategy;
                chainControl.FullRedraw();
                Settle();
                object calls = typeof(CtlSimpleChain).GetField("chainPanel", Any).GetValue(chainControl);
                Assert.Equal(2, GridOf(calls).PrimaryGrid.ColumnHeader.GroupHeaders.Count);

                chainControl.SingleExpiry = farSelection;
                chainControl.FullRedraw();
                Settle();
                object holder = typeof(CtlSimpleChain).GetField("comparisonPanel", Any).GetValue(chainControl);
                object puts = holder.GetType().GetField("Components", Any).GetValue(holder);
                foreach (object panel in new[] { calls, puts })
                {
                    GridPanel grid = GridOf(panel).PrimaryGrid;
                    Assert.Equal(farSelection.ToString(), grid.ColumnHeader.GroupHeaders.Single().Name);
                    Assert.Equal(3, grid.VirtualRowCount);
                }
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }
    }
}
