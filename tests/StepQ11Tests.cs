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
using Xunit.Abstractions;

namespace Tests.StepQ11
{
    /// <summary>055: the search's payoff preview (CtlPayoffPreview), opened on a form, plots the at-expiry payoff that 054's
    /// engine stored for a result found over a chain the test makes.</summary>
    public class PayoffPreviewTests
    {
        private readonly ITestOutputHelper o;
        public PayoffPreviewTests(ITestOutputHelper o) { this.o = o; }

        // The engine over a chain the test makes, as in StepH1/StepO3: the underlying step (the stock at 100, its chain, a quote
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

        [Fact]
        public void ThePreviewPlotsTheStoredAtExpiryPayoffOfALongCallFlatBelowTheStrikeAndRisingOneForOneAbove()
        {
            var chain = new OptionChain();
            DateTime expiry = DateTime.Today.AddDays(30);
            foreach (var (strike, price) in new[] { (95.0, 6.0), (100.0, 2.5), (105.0, 0.8) })
            {
                var symbol = new SymbolSelection { Symbol = "Q11PP " + strike + "C", PointValue = 1, LotSize = 100, SuggestedSecurityType = SecurityType.OPTION_BLACKSCHOLES_CALL };
                chain.Add(new OptionChainElement { Expiry = expiry, Strike = strike, Series = OptionSeries.CALL, Symbol = symbol });
                TickCache.ProcessTick(new Tick(symbol, price, DateTime.Now, 0, price + 0.05, price - 0.05, 10, 10));
            }
            var strategy = new SearchStrategy { Name = "Long call" };
            strategy.Legs.Add(new SearchLeg { LegIndex = 'A', LegType = SecurityType.OPTION_BLACKSCHOLES_CALL, BaseQuantity = 1 });
            var engine = new ChainSearch(chain);
            try
            {
                engine.Run(strategy);
                SearchResultStrategyInfo result = engine.Results.Single(r => r.Legs.Single().Strike == 100.0);
                SearchResultLeg leg = result.Legs.Single();
                using (var form = new Form { Width = 700, Height = 450 })
                {
                    var preview = new CtlPayoffPreview { Dock = DockStyle.Fill };
                    form.Controls.Add(preview);
                    form.Show();
                    var chart = (Chart)typeof(CtlPayoffPreview).GetField("dvcChart", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(preview);

                    // DrawPreview's worker turns the first result into a request (the stored payoff over equal steps from
                    // PayoffXMin, the engine's underlying price) and hands it to Render. Its own engine, SearchEnginePreview,
                    // names its chain's options with format texts that are not in the source, so it finds no result here:
                    // the request is made the same way from the result of the engine over the test's chain.
                    Type requestType = typeof(CtlPayoffPreview).GetNestedType("PayoffRequest", BindingFlags.NonPublic);
                    object request = requestType.GetMethod("Create").Invoke(null, null);
                    requestType.GetField("Owner").SetValue(request, preview);
                    requestType.GetField("Strategy").SetValue(request, strategy);
                    requestType.GetField("TargetValue").SetValue(request, engine.UnderlyingPrice);
                    var points = (Dictionary<double, double>)requestType.GetField("Points").GetValue(request);
                    double x = result.PayoffXMin, step = (result.PayoffXMax - result.PayoffXMin) / result.PayoffYValues.Length;
                    foreach (double y in result.PayoffYValues)
                    {
                        points.Add(x, y);
                        x += step;
                    }
                    typeof(CtlPayoffPreview).GetMethod("Render", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(preview, new[] { request });
                    for (var until = DateTime.Now.AddSeconds(3); !preview.HasData && DateTime.Now < until; Thread.Sleep(10))
                        Application.DoEvents();

                    Assert.True(preview.HasData);
                    DataPoint[] curve = chart.Series[0].Points.ToArray();
                    Assert.Equal(result.PayoffYValues, curve.Select(p => p.YValues[0]));
                    Assert.Equal(result.PayoffXMin, curve[0].XValue, 9);
                    Assert.Equal(result.PayoffXMin + 100 * step, curve[100].XValue, 6);

                    // The at-expiry payoff of the bought call, from its leg: flat (the premium paid) up to the strike, then
                    // rising by quantity x point value x lot size (100) per unit of the underlying.
                    double perUnit = leg.EffectiveQuantity * leg.Symbol.PointValue * leg.Symbol.LotSize;
                    Assert.Equal(100.0, perUnit);
                    double premium = -curve[0].YValues[0];
                    Assert.True(premium > 0);
                    Assert.Contains(curve, p => p.XValue < leg.Strike - 50);
                    Assert.Contains(curve, p => p.XValue > leg.Strike + 50);
                    Assert.All(curve, p => Assert.Equal(-premium + perUnit * Math.Max(p.XValue - leg.Strike, 0.0), p.YValues[0], 6));

                    // The marker stands on the curve at the sample nearest the underlying price.
                    DataPoint marker = chart.Series[1].Points.Single();
                    DataPoint nearest = curve.OrderBy(p => Math.Abs(p.XValue - 100.0)).First();
                    Assert.Equal(nearest.XValue, marker.XValue);
                    Assert.Equal(nearest.YValues[0], marker.YValues[0]);
                    o.WriteLine("premium " + premium);
                    string shot = Environment.GetEnvironmentVariable("Q11_SHOT");
                    if (!string.IsNullOrEmpty(shot))
                        using (var image = preview.GetImage())
                            image.Save(shot);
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
