using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Underlyings;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.DesignControls;
using Xunit;

namespace Tests.SearchPayoffPreview
{
    /// <summary>055: the search's payoff previews, opened on a form. CtlPayoffResultPreview of the results list plots the
    /// at-expiry payoff that 054's engine stored for a result found over a chain the test makes; CtlPayoffPreview's own
    /// preview search finds no result, so it shows none.</summary>
    public class PayoffPreviewTests
    {
        // The engine over a chain the test makes, as in StrategyEvolutionAndSearchSettings/StrategySearchEngine: the underlying step (the stock at 100, its chain, a quote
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
                Assert.True(SetUnderlying(new SymbolSelection { Symbol = "Q11PP", OptionsData = new OptionsSymbol { PointValue = 1.0, LotSize = 100 } }, null, null, null, null, int.MaxValue));
                SetStrategy(strategy, false);
                Assert.True(Search(true));
            }
        }

        // A long call found by the engine over the test's chain (one expiry in 30 days, calls at 95, 100 and 105 quoted
        // in the tick cache): the result on the 100 strike.
        private static SearchResultStrategyInfo LongCallResult(out ChainSearch engine, out SearchStrategy strategy)
        {
            var chain = new OptionChain();
            DateTime expiry = DateTime.Today.AddDays(30);
            foreach (var (strike, price) in new[] { (95.0, 6.0), (100.0, 2.5), (105.0, 0.8) })
            {
                var symbol = new SymbolSelection { Symbol = "Q11PP " + strike + "C", PointValue = 1, LotSize = 100, SuggestedSecurityType = SecurityType.OPTION_BLACKSCHOLES_CALL };
                chain.Add(new OptionChainElement { Expiry = expiry, Strike = strike, Series = OptionSeries.CALL, Symbol = symbol });
                TickCache.ProcessTick(new Tick(symbol, price, DateTime.Now, 0, price + 0.05, price - 0.05, 10, 10));
            }
            strategy = new SearchStrategy { Name = "Long call" };
            strategy.Legs.Add(new SearchLeg { LegIndex = 'A', LegType = SecurityType.OPTION_BLACKSCHOLES_CALL, BaseQuantity = 1 });
            engine = new ChainSearch(chain);
            engine.Run(strategy);
            return engine.Results.Single(r => r.Legs.Single().Strike == 100.0);
        }

        private static void Cleanup(ChainSearch engine)
        {
            foreach (var result in engine.Results)
                File.Delete(result.FileName);
            engine.Dispose();
        }

        // The at-expiry payoff of the bought call, from its leg: flat (the premium paid) up to the strike, then rising by
        // quantity x point value x lot size (100) per unit of the underlying; the marker on the sample nearest the underlying.
        private static void AssertLongCallPayoff(SearchResultStrategyInfo result, Chart chart)
        {
            SearchResultLeg leg = result.Legs.Single();
            DataPoint[] curve = chart.Series[0].Points.ToArray();
            double step = (result.PayoffXMax - result.PayoffXMin) / result.PayoffYValues.Length;
            Assert.Equal(result.PayoffYValues, curve.Select(p => p.YValues[0]));
            Assert.Equal(result.PayoffXMin, curve[0].XValue, 9);
            Assert.Equal(result.PayoffXMin + 100 * step, curve[100].XValue, 1e-6);
            double perUnit = leg.EffectiveQuantity * leg.Symbol.PointValue * leg.Symbol.LotSize;
            Assert.Equal(100.0, perUnit);
            double premium = -curve[0].YValues[0];
            Assert.True(premium > 0);
            Assert.Contains(curve, p => p.XValue < leg.Strike - 50);
            Assert.Contains(curve, p => p.XValue > leg.Strike + 50);
            Assert.All(curve, p => Assert.Equal(-premium + perUnit * Math.Max(p.XValue - leg.Strike, 0.0), p.YValues[0], 1e-6));
            DataPoint marker = chart.Series[1].Points.Single();
            DataPoint nearest = curve.OrderBy(p => Math.Abs(p.XValue - 100.0)).First();
            Assert.Equal(nearest.XValue, marker.XValue);
            Assert.Equal(nearest.YValues[0], marker.YValues[0]);
        }

        [Fact]
        public void ThePreviewOfAStrategyItsPreviewSearchFindsNoResultForShowsNoDataAndReportsTheDrawAsComplete()
        {
            // DrawPreview's worker runs the strategy through SearchEnginePreview, whose chain names its options with format
            // texts that are not in the source: it finds no result, so the preview shows the no-result notice and no curve.
            var strategy = new SearchStrategy { Name = "Long call" };
            strategy.Legs.Add(new SearchLeg { LegIndex = 'A', LegType = SecurityType.OPTION_BLACKSCHOLES_CALL, BaseQuantity = 1 });
            using (var form = new Form { Width = 700, Height = 450 })
            {
                var preview = new CtlPayoffPreview { Dock = DockStyle.Fill };
                form.Controls.Add(preview);
                form.Show();
                var chart = (Chart)typeof(CtlPayoffPreview).GetField("dvcChart", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(preview);
                var done = new ManualResetEventSlim();
                preview.OnDrawComplete += (s, e) => done.Set();
                preview.DrawPreview(strategy);
                for (var until = DateTime.Now.AddSeconds(30); !done.IsSet && DateTime.Now < until; Thread.Sleep(10))
                    Application.DoEvents();
                Application.DoEvents();

                Assert.True(done.IsSet);
                Assert.False(preview.HasData);
                Assert.True(chart.Titles[0].Visible);
                Assert.False(chart.Series[0].Enabled);
                Assert.Empty(chart.Series[0].Points);
            }
        }

        [Fact]
        public void TwoPreviewsDrawnByOneWorkerEndTheDrawingAndReportAllDrawingComplete()
        {
            var strategy = new SearchStrategy { Name = "Long call" };
            strategy.Legs.Add(new SearchLeg { LegIndex = 'A', LegType = SecurityType.OPTION_BLACKSCHOLES_CALL, BaseQuantity = 1 });
            using (var form = new Form { Width = 700, Height = 450 })
            {
                var preview = new CtlPayoffPreview { Dock = DockStyle.Fill };
                form.Controls.Add(preview);
                form.Show();
                var allDone = new ManualResetEventSlim();
                EventHandler onAll = (s, e) => allDone.Set();
                CtlPayoffPreview.OnAllDrawingComplete += onAll;
                try
                {
                    // The second request is queued while the first is drawn, so the running worker draws both.
                    preview.DrawPreview(strategy);
                    preview.DrawPreview(strategy);
                    for (var until = DateTime.Now.AddSeconds(30); !allDone.IsSet && DateTime.Now < until; Thread.Sleep(10))
                        Application.DoEvents();

                    Assert.True(allDone.IsSet);
                    Assert.False(CtlPayoffPreview.IsDrawing);
                }
                finally
                {
                    CtlPayoffPreview.OnAllDrawingComplete -= onAll;
                }
            }
        }

        [Fact]
        public void TheResultPreviewPlotsTheResultItIsGivenAndShowsThePriceChangeAndPayoffUnderTheMouse()
        {
            SearchResultStrategyInfo result = LongCallResult(out ChainSearch engine, out SearchStrategy strategy);
            try
            {
                using (var form = new Form { Width = 700, Height = 450 })
                {
                    var preview = new CtlPayoffResultPreview { Dock = DockStyle.Fill };
                    form.Controls.Add(preview);
                    form.Show();
                    T Field<T>(string name) => (T)typeof(CtlPayoffResultPreview).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(preview);
                    var chart = Field<Chart>("chartPayoff");
                    // The results list hands the selected result over; the chart is rebuilt a moment later on the UI thread.
                    preview.ResultInfo = result;
                    for (var until = DateTime.Now.AddSeconds(3); chart.Series[1].Points.Count == 0 && DateTime.Now < until; Thread.Sleep(10))
                        Application.DoEvents();

                    AssertLongCallPayoff(result, chart);
                    Assert.True(chart.Titles[2].Visible);

                    for (var until = DateTime.Now.AddMilliseconds(300); DateTime.Now < until; Thread.Sleep(10))
                        Application.DoEvents();
                    // The mouse over the plot at the sample nearest 110: the info bar shows that price, its change from the
                    // underlying (+10%) and the payoff there.
                    ChartArea area = chart.ChartAreas[0];
                    double areaWidth = area.Position.Width * chart.ClientSize.Width / 100d;
                    double left = area.Position.X * chart.ClientSize.Width / 100d + area.InnerPlotPosition.X * areaWidth / 100d;
                    double width = area.InnerPlotPosition.Width * areaWidth / 100d;
                    DataPoint[] curve = chart.Series[0].Points.ToArray();
                    int index = Array.FindIndex(curve, p => p.XValue >= 110.0);
                    typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.None, 0, (int)Math.Round(left + width * index / curve.Length), chart.ClientSize.Height / 2, 0) });
                    // (The display's own pointer may have moved over the chart when the form showed: the wait is for this move.)
                    double hovered = curve[index].XValue;
                    Assert.InRange(hovered, 109.0, 111.0);
                    Label price = Field<Label>("labelPrice");
                    for (var until = DateTime.Now.AddSeconds(3); price.Text != hovered.ToString(area.AxisX.LabelStyle.Format) && DateTime.Now < until; Thread.Sleep(10))
                        Application.DoEvents();

                    Assert.Equal(hovered.ToString(area.AxisX.LabelStyle.Format), price.Text);
                    Assert.Equal((hovered - 100.0).ToString("#0.0#", System.Globalization.CultureInfo.InvariantCulture) + "%", Field<Label>("labelChange").Text);
                    double payoff = curve[index].YValues[0];
                    Assert.True(payoff > 0);
                    Assert.Equal(calneVo.Extensions.ToCurrencyString(payoff, result.CurrencySymbol), Field<Label>("labelPnL").Text);
                }
            }
            finally
            {
                Cleanup(engine);
            }
        }
    }
}
