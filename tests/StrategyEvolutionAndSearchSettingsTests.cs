using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.StrategyEvolution;
using Xunit;
using IxroLio.Search.Engine;
using SearchPanels;

namespace Tests.StrategyEvolutionAndSearchSettings
{
    /// <summary>058: the strategy evolution segment (the offline viewer's chart), opened on a form with a saved strategy's snapshot.</summary>
    public class StrategyEvolutionSegmentTests
    {
        // A stock at 100 and one bought call (strike 100, paid 5), saved and opened offline as the viewer opens a file.
        private static StrategyContextSnapshot SavedSnapshot()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            var call = new OptionBlackScholesCall(null, new SymbolSelection());
            call.Strike = 100;
            call.FixedVolatility = 20;
            call.ExpiryDate = DateTime.Today.AddDays(60);
            call.Underlying = stock;
            Assert.True(strategy.AddSecurity(call));
            Assert.NotNull(call.AddTrade(1, TradeLimitPrice.USER_DEFINED_PRICE, 5));
            strategy.Calculate(DateTime.Today);
            string file = Path.Combine(Path.GetTempPath(), "strategy_evolution_" + Guid.NewGuid().ToString("N") + ".strategy");
            try
            {
                Assert.True(strategy.SaveToFile(file, false));
                StrategyContext opened = StrategiesManagement.OpenStrategyFile(file, true);
                Assert.NotNull(opened);
                var snapshot = opened.CurrentSnapshot;
                StrategiesManagement.CloseStrategyFile(opened);
                return snapshot;
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static object State(ctlStrategyEvolutionSegment segment, string field)
        {
            object state = typeof(ctlStrategyEvolutionSegment).GetField("state", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(segment);
            return state.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(state);
        }

        [Fact]
        public void TheSegmentDrawsTheTodayAndExpiryCurvesAndTheUnderlyingOnTheExpiryCurve()
        {
            var snapshot = SavedSnapshot();
            PayoffChartData data = snapshot.PayoffData;
            Assert.True(data.NumPoints > 0);
            using (var form = new Form { Width = 900, Height = 700 })
            {
                var segment = new ctlStrategyEvolutionSegment { Dock = DockStyle.Fill };
                form.Controls.Add(segment);
                form.Show();
                var chart = (Chart)State(segment, "PriceChart");
                // The viewer hands the snapshot over; the segment redraws on its window's thread.
                segment.SetDrawingData(snapshot);
                for (var until = DateTime.Now.AddSeconds(3); chart.Series[2].Points.Count == 0 && DateTime.Now < until; Thread.Sleep(10))
                    Application.DoEvents();

                Assert.Equal(data.AtNow, chart.Series[0].Points.Select(p => p.YValues[0]));
                Assert.Equal(data.AtExpiry, chart.Series[1].Points.Select(p => p.YValues[0]));
                // Both curves run from the lower bound; the saved snapshot holds no usable step, so the segment spaces the
                // points by the range over the point count.
                Assert.True(double.IsNaN(data.Step));
                double step = (data.XMax - data.XMin) / data.NumPoints;
                Assert.Equal(data.XMin, chart.Series[1].Points[0].XValue, 9);
                Assert.Equal(data.XMin + 10 * step, chart.Series[1].Points[10].XValue, 9);
                // The underlying marker stands at its last price, on the expiry curve's nearest sample.
                DataPoint marker = chart.Series[2].Points.Single();
                Assert.Equal(100.0, marker.XValue);
                int nearest = (int)Math.Round((100.0 - data.XMin) / step);
                Assert.Equal(data.AtExpiry[nearest], marker.YValues[0]);

                // The crosshair at 110 shows the price, its change from the underlying (+10%) and the expiry curve's value there.
                segment.SetCrosshairValue(110.0);
                Assert.Equal("110", ((Label)State(segment, "ValueLabel")).Text);
                Assert.Equal(10.0, double.Parse(((Label)typeof(ctlStrategyEvolutionSegment).GetField("axisLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(segment)).Text, System.Globalization.CultureInfo.InvariantCulture), 9);
                DataPoint at110 = chart.Series[1].Points.OrderBy(p => Math.Abs(p.XValue - 110.0)).First();
                Assert.Equal(calneVo.Extensions.ToCurrencyString(at110.YValues[0], snapshot.StrategyCurrency), ((Label)State(segment, "StatusLabel")).Text);
            }
        }

        [Fact]
        public void BoundsGivenInReverseAreSwappedSoTheCurveRunsUpwardFromTheLowerBound()
        {
            var snapshot = SavedSnapshot();
            PayoffChartData data = snapshot.PayoffData;
            double low = data.XMin, high = data.XMax;
            data.XMin = high;
            data.XMax = low;
            using (var form = new Form { Width = 900, Height = 700 })
            {
                var segment = new ctlStrategyEvolutionSegment { Dock = DockStyle.Fill };
                form.Controls.Add(segment);
                form.Show();
                var chart = (Chart)State(segment, "PriceChart");
                segment.SetDrawingData(snapshot);
                for (var until = DateTime.Now.AddSeconds(3); chart.Series[1].Points.Count == 0 && DateTime.Now < until; Thread.Sleep(10))
                    Application.DoEvents();

                Assert.Equal(low, data.XMin);
                Assert.Equal(high, data.XMax);
                Assert.Equal(low, chart.Series[1].Points[0].XValue, 9);
                Assert.Equal(low + (data.NumPoints - 1) * (high - low) / data.NumPoints, chart.Series[1].Points.Last().XValue, 9);
            }
        }
    }
}

namespace Tests.StrategyEvolutionAndSearchSettings
{
    /// <summary>055: the search settings panel, opened on a form over a search strategy, sets the expiry window that 054's engine
    /// then searches.</summary>
    public class SearchSettingsPanelTests
    {
        // The engine over a chain the test makes: the underlying step (the stock at 100, its chain, a quote per option) is what a
        // feed would deliver; the strategy's expiries, the leg search and the evaluation are the engine's.
        private sealed class ChainSearch : SearchEngine
        {
            private readonly OptionChain m_chain;

            public ChainSearch(OptionChain chain) { m_chain = chain; }

            protected override bool SetUnderlying(SymbolSelection underlying, System.Collections.Generic.Dictionary<string, renlaVel.Dividends> dividendsMap, System.Collections.Generic.Dictionary<string, double> baseQuantity, System.Collections.Concurrent.ConcurrentDictionary<SymbolSelection, Underlying> underlyings, System.Collections.Generic.Dictionary<string, TradingClassFilter> tradingClassFilters, int maxNumExpiries)
            {
                m_underlyingSymbol = underlying;
                m_dummyUnderlying = new UnderlyingStock((IDataFeed)null, underlying);
                m_dummyStrategy.Initialize(m_dummyUnderlying, false);
                m_underlyingPrice = 100;
                m_dummyUnderlying.Ask = m_dummyUnderlying.Last = m_dummyUnderlying.Bid = m_underlyingPrice;
                m_futuresList = new System.Collections.Generic.List<SymbolSelection>();
                m_dummyUnderlying.SetOptionsChain(m_chain);
                m_dummyUnderlying.VolatilitySurfaces?.FlatAll(20);
                SaveChainToDB(m_dummyUnderlying);
                m_expiries = m_chain.GetAllTradingClassExpiries();
                m_strikes = m_chain.GetAllStrikes();
                return true;
            }

            public void Run(SearchStrategy strategy)
            {
                Assert.True(SetUnderlying(new SymbolSelection { Symbol = "H1SS", OptionsData = new OptionsSymbol { PointValue = 1.0, LotSize = 100 } }, null, null, null, null, int.MaxValue));
                SetStrategy(strategy, false);
                Assert.True(Search(true));
            }
        }

        private static T Field<T>(SearchSettingsPanel panel, string name) => (T)typeof(SearchSettingsPanel).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);

        [Fact]
        public void TheExpiryWindowAppliedOnThePanelLimitsTheSearchToTheExpiriesInside()
        {
            var strategy = new SearchStrategy { Name = "Long call" };
            strategy.Legs.Add(new SearchLeg { LegIndex = 'A', LegType = SecurityType.OPTION_BLACKSCHOLES_CALL, BaseQuantity = 1 });
            using (var form = new Form())
            {
                var panel = new SearchSettingsPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                panel.Strategy = strategy;
                int applied = 0;
                panel.AddSettingsApplied((s, e) => applied++);
                // The user asks for expiries between 20 and 40 days; a window whose start is not below its end is refused.
                Field<DevComponents.Editors.IntegerInput>(panel, "minExpiryInput").Value = 40;
                Field<DevComponents.Editors.IntegerInput>(panel, "maxExpiryInput").Value = 40;
                Field<DevComponents.DotNetBar.ButtonX>(panel, "applyButton").PerformClick();
                Assert.Equal(0, applied);
                Assert.Equal(10, strategy.MinExpiryDays);
                Field<DevComponents.Editors.IntegerInput>(panel, "minExpiryInput").Value = 20;
                Field<DevComponents.DotNetBar.ButtonX>(panel, "applyButton").PerformClick();
                Assert.Equal(1, applied);
                Assert.Equal(20, strategy.MinExpiryDays);
                Assert.Equal(40, strategy.MaxExpiryDays);
            }

            var chain = new OptionChain();
            DateTime[] expiries = { DateTime.Today.AddDays(10), DateTime.Today.AddDays(30), DateTime.Today.AddDays(60) };
            foreach (DateTime expiry in expiries)
                foreach (var (strike, price) in new[] { (95.0, 6.0), (100.0, 2.5), (105.0, 0.8) })
                {
                    var symbol = new SymbolSelection { Symbol = "H1SS " + expiry.ToString("yyMMdd") + " " + strike + "C", PointValue = 1, LotSize = 100, SuggestedSecurityType = SecurityType.OPTION_BLACKSCHOLES_CALL };
                    chain.Add(new OptionChainElement { Expiry = expiry, Strike = strike, Series = OptionSeries.CALL, Symbol = symbol });
                    TickCache.ProcessTick(new Tick(symbol, price, DateTime.Now, 0, price + 0.05, price - 0.05, 10, 10));
                }
            var engine = new ChainSearch(chain);
            try
            {
                engine.Run(strategy);
                // Only the 30-day expiry lies in the window: one candidate per strike, all on it.
                Assert.Equal(new[] { 95.0, 100.0, 105.0 }, engine.Results.Select(r => r.Legs.Single().Strike).OrderBy(k => k));
                Assert.All(engine.Results, r => Assert.Equal(expiries[1], r.Legs.Single().Expiry.Date));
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
