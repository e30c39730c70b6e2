using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Underlyings;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using Xunit;

namespace Tests.StepH9
{
    /// <summary>055: the search results list CtlSearchResultsList (033 docks it after a search), opened on a form over the
    /// results 054's engine found on a chain the test makes. No first-commit line creates the list's columns, so it shows
    /// its rows with no column.</summary>
    public class SearchResultsListTests
    {
        // The engine over a chain the test makes, as in StepQ11: the underlying step (the stock at 100, its chain, a quote
        // per option) is what a feed would deliver; the leg search and the evaluation of each result are the engine's.
        private sealed class ChainSearch : SearchEngine
        {
            private readonly OptionChain m_chain;

            public ChainSearch(OptionChain chain) { m_chain = chain; }

            protected override bool SetUnderlying(SymbolSelection underlying, Dictionary<string, renlaVel.Dividends> dividendsMap, Dictionary<string, double> baseQuantity, System.Collections.Concurrent.ConcurrentDictionary<SymbolSelection, Underlying> underlyings, Dictionary<string, TradingClassFilter> tradingClassFilters, int maxNumExpiries)
            {
                m_underlyingSymbol = underlying;
                m_dummyUnderlying = new UnderlyingStock((IDataFeed)null, underlying);
                m_dummyStrategy.Initialize(m_dummyUnderlying, false);
                m_underlyingPrice = 100;
                m_dummyUnderlying.Ask = m_dummyUnderlying.Last = m_dummyUnderlying.Bid = m_underlyingPrice;
                m_futuresList = new List<SymbolSelection>();
                m_dummyUnderlying.SetOptionsChain(m_chain);
                m_dummyUnderlying.VolatilitySurfaces?.FlatAll(20);
                SaveChainToDB(m_dummyUnderlying);
                m_expiries = m_chain.GetAllTradingClassExpiries();
                m_strikes = m_chain.GetAllStrikes();
                return true;
            }

            public void Run(SearchStrategy strategy)
            {
                Assert.True(SetUnderlying(new SymbolSelection { Symbol = "H9RL", OptionsData = new OptionsSymbol { PointValue = 1.0, LotSize = 100 } }, null, null, null, null, int.MaxValue));
                SetStrategy(strategy, false);
                Assert.True(Search(true));
            }
        }

        // Long calls found by the engine over the test's chain (one expiry in 30 days, calls at 95, 100 and 105).
        private static ChainSearch LongCallSearch()
        {
            var chain = new OptionChain();
            DateTime expiry = DateTime.Today.AddDays(30);
            foreach (var (strike, price) in new[] { (95.0, 6.0), (100.0, 2.5), (105.0, 0.8) })
            {
                var symbol = new SymbolSelection { Symbol = "H9RL " + strike + "C", PointValue = 1, LotSize = 100, SuggestedSecurityType = SecurityType.OPTION_BLACKSCHOLES_CALL };
                chain.Add(new OptionChainElement { Expiry = expiry, Strike = strike, Series = OptionSeries.CALL, Symbol = symbol });
                TickCache.ProcessTick(new Tick(symbol, price, DateTime.Now, 0, price + 0.05, price - 0.05, 10, 10));
            }
            var strategy = new SearchStrategy { Name = "Long call" };
            strategy.Legs.Add(new SearchLeg { LegIndex = 'A', LegType = SecurityType.OPTION_BLACKSCHOLES_CALL, BaseQuantity = 1 });
            var engine = new ChainSearch(chain);
            engine.Run(strategy);
            return engine;
        }

        private static void Pump(Func<bool> done, int seconds)
        {
            for (var until = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < until; Thread.Sleep(10))
                Application.DoEvents();
        }

        [Fact]
        public void TheListShowsTheEnginesResultsAndAClickedResultGoesToThePayoffPreview()
        {
            // The program starts the delayed-action worker at start-up; the list loads and selects its rows through it.
            calneVo.DelayedActions.Initialize();
            ChainSearch engine = LongCallSearch();
            try
            {
                Assert.Equal(3, engine.Results.Count);
                using (var form = new Form { Width = 800, Height = 600 })
                {
                    // As 033 does after a search: the list over the engine, docked.
                    var list = new CtlSearchResultsList(engine) { Dock = DockStyle.Fill };
                    form.Controls.Add(list);
                    form.Show();
                    object host = typeof(CtlSearchResultsList).GetField("gridHost", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
                    T Part<T>(string name) => (T)host.GetType().GetField(name).GetValue(host);
                    var grid = Part<SuperGridControl>("Grid");
                    var preview = Part<CtlPayoffResultPreview>("PayoffPreview");
                    var filter = (TextBoxX)typeof(CtlSearchResultsList).GetField("filterTextBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);

                    // The rows come from the engine's results (the list loads them a moment later, in virtual mode), each
                    // row holding its result; then the list selects the first row.
                    Pump(() => { grid.Refresh(); return grid.PrimaryGrid.Rows.Count == 3 && ((GridRow)grid.PrimaryGrid.Rows[0]).IsSelected; }, 10);
                    Assert.Equal(3, grid.PrimaryGrid.VirtualRowCount);
                    Assert.Equal(engine.Results, grid.PrimaryGrid.Rows.Cast<GridRow>().Select(r => r.Tag));
                    Assert.True(((GridRow)grid.PrimaryGrid.Rows[0]).IsSelected);
                    Assert.Empty(grid.PrimaryGrid.Columns);

                    // A click on the second row hands its result to the payoff preview and names it in the filter box.
                    var second = (GridRow)grid.PrimaryGrid.Rows[1];
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, second.Bounds.Y + 2, 0) });
                    Assert.True(second.IsSelected);
                    Assert.Same(second.Tag, preview.ResultInfo);
                    Assert.Equal(second.Tag.ToString(), filter.Text);
                }
            }
            finally
            {
                foreach (var result in engine.Results)
                    File.Delete(result.FileName);
                engine.Dispose();
            }
        }
    }
}
