using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using DataFeed;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using Xunit;

namespace Tests.StrategyPayoffAndTrades
{
    /// <summary>Jobs of 027's split core: the option legs of a strategy give their payoff; an underlying gives its parity price.</summary>
    public class StrategyPayoffTests
    {
        private static readonly DateTime Expiry = new DateTime(2030, 6, 21);

        // A strategy with a stock and a call spread on it: long the 100 call bought at 5, short the 110 call sold at 2.
        private static StrategyContext MakeSpread(out OptionBlackScholesCall longCall, out OptionBlackScholesCall shortCall)
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            longCall = AddCall(strategy, stock, 100, 1, 5);
            shortCall = AddCall(strategy, stock, 110, -1, 2);
            return strategy;
        }

        private static OptionBlackScholesCall AddCall(StrategyContext strategy, Underlying stock, double strike, double qty, double price)
        {
            var call = new OptionBlackScholesCall(null, new SymbolSelection());
            call.Strike = strike;
            call.FixedVolatility = 20;
            call.ExpiryDate = Expiry;
            call.Underlying = stock;
            Assert.True(strategy.AddSecurity(call));
            Assert.NotNull(call.AddTrade(qty, TradeLimitPrice.USER_DEFINED_PRICE, price));
            return call;
        }

        [Fact]
        public void CallSpreadAtExpiryPaysIntrinsicLessNetPremium()
        {
            var strategy = MakeSpread(out var longCall, out var shortCall);
            Assert.Equal(1, longCall.Quantity);
            Assert.Equal(-1, shortCall.Quantity);
            // Net premium paid 5 - 2 = 3; above 110 the spread is worth 10, between the strikes x - 100, below 100 nothing.
            Assert.Equal(7, longCall.GetPayoffAt(120, Expiry, 120) + shortCall.GetPayoffAt(120, Expiry, 120), 6);
            Assert.Equal(2, longCall.GetPayoffAt(105, Expiry, 105) + shortCall.GetPayoffAt(105, Expiry, 105), 6);
            Assert.Equal(-3, longCall.GetPayoffAt(90, Expiry, 90) + shortCall.GetPayoffAt(90, Expiry, 90), 6);
        }

        [Fact]
        public void StrategyGivesPayoffGreeksAndProfitLossAtADate()
        {
            var strategy = MakeSpread(out var longCall, out var shortCall);
            strategy.Calculate(DateTime.Today);

            Assert.Equal(7, strategy.GetPayoffAt(120, Expiry, 120), 6);
            Assert.Equal(-3, strategy.GetPayoffAt(90, Expiry, 90), 6);
            // The strategy's greeks are its legs' position greeks summed: long the 100 call, short the 110 call.
            Assert.InRange(longCall.PositionDelta, 0.01, 1.0);
            Assert.Equal(longCall.PositionDelta_AssetCurrency + shortCall.PositionDelta_AssetCurrency, strategy.Delta, 9);
            Assert.Equal(longCall.PositionVega_AssetCurrency + shortCall.PositionVega_AssetCurrency, strategy.Vega, 9);
            Assert.NotEqual(0, strategy.Vega);
            // Before expiry the spread is worth its theoretical value: above the expiry payoff at 105 (2), below the cap (7).
            DateTime date = Expiry.AddDays(-120);
            double pnl = strategy.GetPayoffAt(105, date, 105);
            Assert.Equal(longCall.GetPayoffAt(105, date, 105) + shortCall.GetPayoffAt(105, date, 105), pnl, 9);
            Assert.InRange(pnl, -3.0, 7.0);
            Assert.NotEqual(2, pnl, 3);
        }

        [Fact]
        public void OptionsOnAnIndexThatIsNotUsedForHedgingStillMakeTheStrategyPayoff()
        {
            var strategy = new StrategyContext();
            var index = new UnderlyingIndex(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(index));
            Assert.False(index.UseForHedge);
            AddCall(strategy, index, 100, 1, 5);
            strategy.Calculate(DateTime.Today);

            Assert.Equal(15, strategy.GetPayoffAt(120, Expiry, 120), 6);
        }

        [Fact]
        public void LegWithoutQuotesOrFixedVolatilityIsPricedFromItsTheoreticalQuote()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            var call = AddCall(strategy, stock, 100, 1, 5);
            call.FixedVolatility = double.NaN;
            strategy.Calculate(DateTime.Today);

            Assert.NotNull(call.TheoreticalQuote);
            Assert.InRange(call.Delta, 0.05, 0.99);
            Assert.Equal(call.PositionDelta_AssetCurrency, strategy.Delta, 9);
        }

        [Fact]
        public void RiskFreeRateKeepsAValidRateAndFallsBackOnAnInvalidOne()
        {
            var stock = new UnderlyingStock(null, new SymbolSelection());
            double fallback = stock.RiskFreeRate;
            stock.RiskFreeRate = fallback + 1.5;
            Assert.Equal(fallback + 1.5, stock.RiskFreeRate);
            stock.RiskFreeRate = double.NaN;
            Assert.Equal(fallback, stock.RiskFreeRate);
            stock.RiskFreeRate = double.PositiveInfinity;
            Assert.Equal(fallback, stock.RiskFreeRate);
        }

        // A connected feed answering nothing, so a loaded security finds its feed without asking the user.
        private sealed class FeedProxy : RealProxy
        {
            public FeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "get_DataFeedName" ? "T027" : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void SavedStrategyFileLoadsBackWithItsLegsAndTrades()
        {
            var strategy = MakeSpread(out _, out _);
            strategy.Calculate(DateTime.Today);
            string file = Path.GetTempFileName();
            DataManager.ConnectedDataFeeds["T027"] = (IDataFeed)new FeedProxy().GetTransparentProxy();
            try
            {
                Assert.True(strategy.SaveToFile(file, false));
                var loaded = StrategyContext.LoadFromFile(file);

                Assert.NotNull(loaded);
                Assert.Single(loaded.Underlyings.OfType<UnderlyingStock>());
                var legs = loaded.GetOrderedSecuritiesList().OfType<Option>().OrderBy(o => o.Strike).ToList();
                Assert.Equal(new[] { 100.0, 110.0 }, legs.Select(o => o.Strike));
                Assert.Equal(new[] { 1.0, -1.0 }, legs.Select(o => o.Quantity));
                Assert.Equal(Expiry, legs[0].ExpiryDate);
                loaded.Calculate(DateTime.Today);
                Assert.Equal(7, loaded.GetPayoffAt(120, Expiry, 120), 6);
            }
            finally
            {
                DataManager.ConnectedDataFeeds.TryRemove("T027", out _);
                File.Delete(file);
            }
        }

        [Fact]
        public void TradeAddedToAPortfolioStrategyShowsInItsOptionPositions()
        {
            var strategy = MakeSpread(out _, out _);
            string file = Path.Combine(Path.GetTempPath(), "StrategyTest_" + Guid.NewGuid().ToString("N") + ".strategy");
            Assert.True(strategy.SaveToFile(file, false));
            var portfolio = new PortfolioData();
            DataManager.ConnectedDataFeeds["T027"] = (IDataFeed)new FeedProxy().GetTransparentProxy();
            try
            {
                Assert.True(portfolio.AddStrategy(file));
                var context = Assert.Single(portfolio.Strategies.Values);
                var legs = context.GetOrderedSecuritiesList().OfType<Option>().OrderBy(o => o.Strike).ToList();
                portfolio.Calculate(DateTime.Today);
                Assert.Equal(legs.Sum(o => o.PositionDelta_AssetCurrency), portfolio.OptionsDelta, 9);

                // Two more of the 100 call: the leg holds three, and the portfolio's option delta follows.
                Assert.NotNull(legs[0].AddTrade(2, TradeLimitPrice.USER_DEFINED_PRICE, 5));
                Assert.Equal(3, legs[0].Quantity);
                context.Calculate(DateTime.Today);
                portfolio.Calculate(DateTime.Today);
                Assert.Equal(legs.Sum(o => o.PositionDelta_AssetCurrency), portfolio.OptionsDelta, 9);
                Assert.True(portfolio.OptionsDelta > 1.0);
            }
            finally
            {
                DataManager.ConnectedDataFeeds.TryRemove("T027", out _);
                portfolio.Dispose();
                File.Delete(file);
            }
        }

        // A connected feed that reports a long position of 2 in every symbol.
        private sealed class LongTwoFeedProxy : RealProxy
        {
            public LongTwoFeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "get_DataFeedName" ? "T027P"
                    : call.MethodName == "GetOpenPositionBySymbol" ? new OpenPosition { Quantity = 2 }
                    : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void SellingThreeAgainstTwoLongWithoutStopAndReverseClosesTheTwoAndSellsOneMore()
        {
            var strategy = new StrategyContext();
            strategy.Settings.AvoidStopAndReverseOrders = true;
            var stock = new UnderlyingStock((IDataFeed)new LongTwoFeedProxy().GetTransparentProxy(), new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;

            // The order is split into a trade that flattens the 2 held and one for the rest: -2 and -1, together -3.
            var trades = stock.AddTrade(-3, TradeLimitPrice.USER_DEFINED_PRICE, 100);
            Assert.NotNull(trades);
            Assert.Equal(new[] { -2.0, -1.0 }, trades.Select(t => t.RequestQuantity));
        }

        [Fact]
        public void TradeWithoutASecurityShowsABlankExpiryCell()
        {
            MakeSpread(out var longCall, out _);
            var trade = longCall.AddTrade(1, TradeLimitPrice.USER_DEFINED_PRICE, 5).First();
            // The trade loses its security (events off, so nothing recalculates); its expiry cell in the grid and in the export is blank.
            trade.EventsEnabled = false;
            trade.Security = null;
            Assert.Equal(string.Empty, trade.FormattedPropertiesMap[galdaLio.Trades.Trade.Properties.Expiry]());
            Assert.Equal(string.Empty, trade.CSVPropertiesMap[galdaLio.Trades.Trade.Properties.Expiry]());
        }

        [Fact]
        public void OrdinaryStrategyFileRenamedOnDiskStaysOutOfTheHedgeStrategies()
        {
            // The portfolio's file watcher reports its one ordinary (non-hedge) strategy file renamed on disk.
            string folder = Path.Combine(Path.GetTempPath(), "StrategyTest_" + Guid.NewGuid().ToString("N"));
            var renamed = new RenamedEventArgs(WatcherChangeTypes.Renamed, folder, "Renamed.strategy", "Ordinary.strategy");
            var portfolio = new PortfolioData();
            try
            {
                Assert.True(portfolio.AddMultipleStrategies(new[] { renamed.OldFullPath }, true));
                Assert.Empty(portfolio.HedgeStrategyNames);
                typeof(PortfolioData).GetMethod("OnWatcherRenamed", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(portfolio, new object[] { null, renamed });

                Assert.Equal(new[] { renamed.FullPath }, portfolio.StrategyNames);
                Assert.Empty(portfolio.HedgeStrategyNames);
            }
            finally
            {
                portfolio.Dispose();
            }
        }

        [Fact]
        public void ParityPriceOfForwardUsesBothRatesAndOfBondCarriesAtTheRate()
        {
            // Strike 100, call 8, put 6, half a year, foreign rate 1%; the rate is the underlying's own (percent).
            var forward = new UnderlyingForward(null, new SymbolSelection()) { ForeignRiskFreeRate = 1 };
            double r = forward.RiskFreeRate * 0.01;
            Assert.Equal((100 * Math.Exp(-r * 0.5) + 2) * Math.Exp(0.005), forward.GetPutCallParityValue(100, 8, 6, 0.5), 9);
            var bond = new UnderlyingBond(null, new SymbolSelection()) { ForeignRiskFreeRate = 1 };
            r = bond.RiskFreeRate * 0.01;
            Assert.Equal(100 + 2 * Math.Exp(r * 0.5), bond.GetPutCallParityValue(100, 8, 6, 0.5), 9);
        }
    }
}
