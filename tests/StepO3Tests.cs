using System;
using System.IO;
using System.Linq;
using DataFeed;
using galdaLio.Strategies;
using IxroLio.Search.Engine;
using Xunit;

namespace Tests.StepO3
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
}
