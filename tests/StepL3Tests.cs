using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using DataFeed;
using galdaLio.Options;
using galdaLio.Portfolio;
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
        public void SearchCandidatesSortAndFilterByTheirMaxProfit()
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
            // A filter keeps the candidates that meet it: max profit less than 10 keeps the narrow one, greater the wide one.
            int[] Kept(SearchOperator op) => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(SearchResultStrategyInfo.Filter(results, new[]
                { new SearchResultFilter { Property = StrategyContext.Properties.MaxProfit, Operator = op, Value = 10 } }), r => r.ResultIndex));
            Assert.Equal(new[] { 1 }, Kept(SearchOperator.LESS));
            Assert.Equal(new[] { 2 }, Kept(SearchOperator.GREATER_EQUAL));
        }
    
        // A connected feed answering nothing, so a loaded strategy finds its feed without asking the user.
        private sealed class FeedProxy : RealProxy
        {
            public FeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "get_DataFeedName" ? "TL3" : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void PortfolioCarriesItsStrategysMaxProfitAndRiskOnEachRecalculation()
        {
            var strategy = MakeSpread(new UnderlyingStock(null, new SymbolSelection()));
            string file = Path.Combine(Path.GetTempPath(), "StepL3_" + Guid.NewGuid().ToString("N") + ".strategy");
            Assert.True(strategy.SaveToFile(file, false));
            var portfolio = new PortfolioData();
            DataManager.ConnectedDataFeeds["TL3"] = (IDataFeed)new FeedProxy().GetTransparentProxy();
            try
            {
                Assert.True(portfolio.AddStrategy(file));
                foreach (var context in portfolio.Strategies.Values)
                    context.Calculate(DateTime.Today);
                for (int i = 0; i < 2; i++)
                {
                    portfolio.Calculate(DateTime.Today);
                    Assert.Equal(7, portfolio.MaxProfit, 6);
                    Assert.Equal(-3, portfolio.MaxRisk, 6);
                }
            }
            finally
            {
                DataManager.ConnectedDataFeeds.TryRemove("TL3", out _);
                portfolio.Dispose();
                File.Delete(file);
            }
        }
    }
}
