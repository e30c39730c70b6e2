using System;
using DataFeed;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Search.Engine;
using Xunit;

namespace Tests.StepL3
{
    /// <summary>027 strategy figures the strategy search reads from each candidate (054 SearchEngine: PropertiesMap,
    /// UserDefinedMainUnderlyingPrice) and the symbol checks the strategy makes on its securities.</summary>
    public class StrategyFiguresTests
    {
        private static readonly DateTime Expiry = new DateTime(2030, 6, 21);

        // A stock at 100 and a call spread on it: long the 100 call bought at 5, short the 110 call sold at 2.
        private static StrategyContext MakeSpread(UnderlyingStock stock, double shortStrike = 110, double shortPrice = 2)
        {
            var strategy = new StrategyContext();
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            foreach (var (strike, qty, price) in new[] { (100.0, 1.0, 5.0), (shortStrike, -1.0, shortPrice) })
            {
                var call = new OptionBlackScholesCall(null, new SymbolSelection());
                call.Strike = strike;
                call.FixedVolatility = 20;
                call.ExpiryDate = Expiry;
                call.Underlying = stock;
                Assert.True(strategy.AddSecurity(call));
                Assert.NotNull(call.AddTrade(qty, TradeLimitPrice.USER_DEFINED_PRICE, price));
            }
            return strategy;
        }

        [Fact]
        public void CalculatedSpreadCarriesItsMaxProfitMaxRiskAndUnderlyingPrice()
        {
            var strategy = MakeSpread(new UnderlyingStock(null, new SymbolSelection()));
            strategy.Calculate(DateTime.Today);

            // Net premium 3: the spread earns at most 10 - 3 = 7 and loses at most 3.
            Assert.Equal(7, (double)strategy.PropertiesMap[StrategyContext.Properties.MaxProfit](), 6);
            Assert.Equal(-3, (double)strategy.PropertiesMap[StrategyContext.Properties.MaxRisk](), 6);
            Assert.Equal(100, strategy.UserDefinedMainUnderlyingPrice, 6);
            Assert.Equal(100, (double)strategy.PropertiesMap[StrategyContext.Properties.MainUnderlyingPrice](), 6);
        }

        [Fact]
        public void SecuritiesWithASymbolAreIdentifiedAndAnExchangeRateUnderlyingSetsTheConversion()
        {
            var strategy = MakeSpread(new UnderlyingStock(null, new SymbolSelection()));
            strategy.Calculate(DateTime.Today);
            // The stock and both calls have a symbol, so each gets an identifier.
            Assert.Equal(3, strategy.SecuritiesIdentifiers.Count);

            var rate = new UnderlyingStock(null, new SymbolSelection { UseAsExchangeRate = true });
            var other = new StrategyContext();
            Assert.Equal(StrategyMonetaryExchangeMode.NONE, other.MonetaryExchangeInfo.ExchangeMode);
            Assert.True(other.AddSecurity(rate));
            Assert.Equal(StrategyMonetaryExchangeMode.UNDERLYING, other.MonetaryExchangeInfo.ExchangeMode);
            Assert.Equal(rate.ID, other.MonetaryExchangeInfo.UnderlyingID);
        }
    
        [Fact]
        public void SearchCandidatesSortByTheirMaxProfit()
        {
            // Two candidates as the search engine stores them: every property value of the calculated context.
            var narrow = MakeSpread(new UnderlyingStock(null, new SymbolSelection()));
            var wide = MakeSpread(new UnderlyingStock(null, new SymbolSelection()), 120, 1);
            var results = new System.Collections.Generic.List<SearchResultStrategyInfo>();
            foreach (var context in new[] { narrow, wide })
            {
                context.Calculate(DateTime.Today);
                var info = new SearchResultStrategyInfo { ResultIndex = results.Count + 1 };
                foreach (var pair in context.PropertiesMap)
                    info.StrategyProperties.Add(pair.Key, pair.Value());
                results.Add(info);
            }

            // The wide spread (at most 20 - 4 = 16) comes before the narrow one (7) by max profit, highest first.
            var sorted = System.Linq.Enumerable.ToList(SearchResultStrategyInfo.Sort(results, new[]
                { new SearchResultSortItem { Property = StrategyContext.Properties.MaxProfit, Direction = SearchSortDirection.DESCENDING } }));
            Assert.Equal(new[] { 2, 1 }, System.Linq.Enumerable.Select(sorted, r => r.ResultIndex));
        }
    }
}
