using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Search.Engine;
using renlaVel;
using Xunit;

namespace Tests.StrategySearchEngine
{
    public class SearchStrategyFileTests
    {
        [Fact]
        public void SavedSearchStrategyLoadsBackWithItsLegsAndTheirFilters()
        {
            var strategy = new SearchStrategy { Name = "Put spread vs call" };
            strategy.Legs.Add(new SearchLeg
            {
                LegIndex = 'A',
                LegType = SecurityType.OPTION_BLACKSCHOLES_CALL,
                BaseQuantity = 1,
                OptionDelta = new SearchOptionDelta { Delta = 0.3 },
                OptionExpiryFilter = new SearchOptionDaysToExpiry { MinLifeDays = 7, MaxLifeDays = 30 }
            });
            strategy.Legs.Add(new SearchLeg
            {
                LegIndex = 'B',
                LegType = SecurityType.OPTION_BLACKSCHOLES_PUT,
                BaseQuantity = -2,
                ExpiryFilter1 = new SearchReferenceLegExpiries { Operator = SearchOperator.EQUAL, ReferenceLeg = 'A', ReferenceOffset = 1 },
                StrikeFilter1 = new SearchReferenceLegStrikes { Operator = SearchOperator.LESS, ReferenceLeg = 'A', ReferenceOffset = -2 },
                OptionMoneynessRangeFilter = new SearchOptionMoneynessRange { Moneyness = galdaLio.Options.OptionMoneyness.OTM, MinMoneynessPercentDistance = 2, MaxMoneynessPercentDistance = 5 }
            });
            strategy.Filters.Add(new SearchResultFilter { Property = StrategyContext.Properties.MaxProfit, Operator = SearchOperator.GREATER, Value = 100 });
            strategy.SortItems.Add(new SearchResultSortItem { Property = StrategyContext.Properties.ProfitProbability, Direction = SearchSortDirection.DESCENDING });

            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sst");
            try
            {
                Assert.Equal(SearchStrategy.SaveResult.SUCCESS, strategy.SaveToFile(file, out Exception ex));
                Assert.Null(ex);
                var loaded = SearchStrategy.LoadFromFile(file, false, out ex);

                Assert.Null(ex);
                Assert.NotNull(loaded);
                Assert.Equal(strategy.ID, loaded.ID);
                Assert.Equal("Put spread vs call", loaded.Name);
                Assert.Equal(new[] { 'A', 'B' }, loaded.Legs.Select(l => l.LegIndex));
                var a = loaded.Legs[0];
                Assert.Equal(SecurityType.OPTION_BLACKSCHOLES_CALL, a.LegType);
                Assert.Equal(0.3, a.OptionDelta.Delta);
                Assert.Equal(7, a.OptionExpiryFilter.MinLifeDays);
                Assert.Equal(30, a.OptionExpiryFilter.MaxLifeDays);
                Assert.Null(a.ExpiryFilter1);
                var b = loaded.Legs[1];
                Assert.Equal(-2, b.BaseQuantity);
                Assert.Equal(SearchOperator.EQUAL, b.ExpiryFilter1.Operator);
                Assert.Equal('A', b.ExpiryFilter1.ReferenceLeg);
                Assert.Equal(1, b.ExpiryFilter1.ReferenceOffset);
                Assert.Equal(SearchOperator.LESS, b.StrikeFilter1.Operator);
                Assert.Equal('A', b.StrikeFilter1.ReferenceLeg);
                Assert.Equal(-2, b.StrikeFilter1.ReferenceOffset);
                Assert.Equal(5, b.OptionMoneynessRangeFilter.MaxMoneynessPercentDistance);
                Assert.Equal(StrategyContext.Properties.MaxProfit, loaded.Filters.Single().Property);
                Assert.Equal(100, loaded.Filters.Single().Value);
                Assert.Equal(SearchSortDirection.DESCENDING, loaded.SortItems.Single().Direction);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }

    public class StrategySearchTests
    {
        /// <summary>
        /// The engine over a chain the test makes: the underlying step (what a feed would deliver: the underlying at 100,
        /// its chain, a quote per option in the tick cache) is the test's; storing the chain, the strategy's expiries and
        /// strikes, the leg search and the evaluation of each combination are the engine's.
        /// </summary>
        private sealed class ChainSearch : SearchEngine
        {
            private readonly OptionChain m_chain;

            private ChainSearch(OptionChain chain) { m_chain = chain; }

            protected override bool SetUnderlying(SymbolSelection underlying, Dictionary<string, Dividends> dividendsMap, Dictionary<string, double> baseQuantity, ConcurrentDictionary<SymbolSelection, Underlying> underlyings, Dictionary<string, TradingClassFilter> tradingClassFilters, int maxNumExpiries)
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

            public static ChainSearch Run(SearchStrategy strategy, OptionChain chain)
            {
                var engine = new ChainSearch(chain);
                Assert.True(engine.SetUnderlying(new SymbolSelection { Symbol = "O3TEST", OptionsData = new OptionsSymbol { PointValue = 1.0, LotSize = 100 } }, null, null, null, null, int.MaxValue));
                engine.SetStrategy(strategy, false);
                Assert.True(engine.Search(true));
                return engine;
            }
        }

        [Fact]
        public void SearchOverAChainReturnsEveryLegCombinationTheFiltersAllow()
        {
            var chain = new OptionChain();
            DateTime expiry = DateTime.Today.AddDays(30);
            var calls = new[] { (90.0, 10.25), (95.0, 5.65), (100.0, 2.35), (105.0, 0.70), (110.0, 0.15) };
            foreach (var (strike, price) in calls)
            {
                var symbol = new SymbolSelection { Symbol = "O3TEST " + strike + "C", PointValue = 1, LotSize = 100, SuggestedSecurityType = SecurityType.OPTION_BLACKSCHOLES_CALL };
                chain.Add(new OptionChainElement { Expiry = expiry, Strike = strike, Series = OptionSeries.CALL, Symbol = symbol });
                TickCache.ProcessTick(new Tick(symbol, price, DateTime.Now, 0, price + 0.05, price - 0.05, 10, 10));
            }
            var spread = new SearchStrategy { Name = "Bull call spread" };
            spread.Legs.Add(new SearchLeg { LegIndex = 'A', LegType = SecurityType.OPTION_BLACKSCHOLES_CALL, BaseQuantity = 1 });
            spread.Legs.Add(new SearchLeg { LegIndex = 'B', LegType = SecurityType.OPTION_BLACKSCHOLES_CALL, BaseQuantity = -1, StrikeFilter1 = new SearchReferenceLegStrikes { Operator = SearchOperator.GREATER, ReferenceLeg = 'A' } });

            var engine = ChainSearch.Run(spread, chain);
            try
            {
                var pairs = engine.Results.Select(r => (r.Legs[0].Strike, r.Legs[1].Strike)).OrderBy(p => p).ToList();
                var expected = calls.SelectMany(a => calls.Where(b => b.Item1 > a.Item1).Select(b => (a.Item1, b.Item1))).ToList();
                Assert.Equal(expected, pairs);
                foreach (var result in engine.Results)
                {
                    Assert.Equal(new[] { 1.0, -1.0 }, result.Legs.Select(l => l.Quantity));
                    Assert.All(result.Legs, l => Assert.Equal(expiry, l.Expiry.Date));
                    Assert.Equal(spread.ID, result.SearchStrategyID);
                    Assert.True(File.Exists(result.FileName));
                }
            }
            finally
            {
                foreach (var result in engine.Results)
                    File.Delete(result.FileName);
                engine.Dispose();
            }
        }

        [Fact]
        public void ExpiryFiltersCompareDatesWhenListedExpiriesCarryATimeOfDay()
        {
            DateTime near = DateTime.Today.AddDays(30).AddHours(16), far = DateTime.Today.AddDays(60).AddHours(16);
            var expiries = new List<DateTime> { near, far };
            var engine = new SearchEngine();
            try
            {
                var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                typeof(SearchEngine).GetField("m_futuresList", flags).SetValue(engine, new List<SymbolSelection> { new SymbolSelection { Symbol = "F1", Expiry = near }, new SymbolSelection { Symbol = "F2", Expiry = far } });
                var getExpiries = typeof(SearchEngine).GetMethod("SearchGetExpiries", flags);
                List<DateTime> Filter(SearchOperator op) =>
                    (List<DateTime>)getExpiries.Invoke(engine, new object[] { expiries, new SearchReferenceLegExpiries { Operator = op } });

                Assert.Equal(new[] { near }, Filter(SearchOperator.EQUAL));
                Assert.Empty(Filter(SearchOperator.LESS));
                Assert.Equal(new[] { near }, Filter(SearchOperator.LESS_EQUAL));
                Assert.Equal(new[] { far }, Filter(SearchOperator.GREATER));
                Assert.Equal(new[] { far }, Filter(SearchOperator.DIFFERENT));
            }
            finally
            {
                engine.Dispose();
            }
        }
    }
}
