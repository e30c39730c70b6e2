using System;
using DataFeed;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using Xunit;

namespace Tests.SecurityColumnsAndQuotes
{
    // 027's security columns as the strategy snapshot (what a strategy file and the legs grid read) takes them:
    // every column of every leg, its value and its text.
    public class SecurityColumnsTests
    {
        private static StrategyContext MakeStrategy(out UnderlyingStock stock, out OptionBlackScholesCall call)
        {
            var strategy = new StrategyContext();
            stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            call = new OptionBlackScholesCall(null, new SymbolSelection());
            call.Strike = 100;
            call.FixedVolatility = 20;
            call.ExpiryDate = DateTime.Today.AddDays(60);
            call.Underlying = stock;
            Assert.True(strategy.AddSecurity(call));
            Assert.NotNull(call.AddTrade(2, TradeLimitPrice.USER_DEFINED_PRICE, 3.0));
            return strategy;
        }

        [Fact]
        public void SnapshotHoldsTheColumnsEverySecurityShares()
        {
            var strategy = MakeStrategy(out var stock, out var call);
            var legs = new StrategyContextSnapshot(strategy).SecuritiesProperties;
            Assert.Equal(2.0, legs[call.ID][Security.Properties.Quantity].ElementValue);
            Assert.Equal(100.0, legs[stock.ID][Security.Properties.Last].ElementValue);
        }

        [Fact]
        public void SnapshotTakesTheDefaultColumnsOfALeg()
        {
            var strategy = MakeStrategy(out var stock, out _);
            var legs = new StrategyContextSnapshot(strategy).SecuritiesProperties;
            Assert.Equal(string.Empty, legs[stock.ID][Security.Properties.LastVolumeDirection].ElementValue);
            Assert.Equal(0.0, legs[stock.ID][Security.Properties.PositionExerciseValue_AssetCurrency].ElementValue);
        }

        [Fact]
        public void SnapshotShowsTheHedgeSmartMoveTicks()
        {
            var strategy = MakeStrategy(out _, out var call);
            call.HedgeSmartMove = new OrderSmartMove { MoveTicks = 3 };
            var legs = new StrategyContextSnapshot(strategy).SecuritiesProperties;
            Assert.Equal("3", legs[call.ID][Security.Properties.HedgeSmartMoveAmount].ElementString);
            Assert.Equal(3, legs[call.ID][Security.Properties.HedgeSmartMoveAmount].ElementValue);
        }
    }

    // 027 Option: a new volatility re-prices the leg's theoretical quotes on a copy of its calculator,
    // the value set taken as the underlying price (Option.TheoreticalQuotation.cs, as the other version's UpdateTheoreticalPrices).
    public class TheoreticalQuotesTests
    {
        [Fact]
        public void SettingTheVolatilityPricesTheQuotesAtThatUnderlyingPrice()
        {
            var stock = new UnderlyingStock(null, new SymbolSelection());
            stock.Last = 100;
            var put = new OptionBlackScholesPut(null, new SymbolSelection());
            put.Strike = 100;
            put.FixedVolatility = 20;
            put.ExpiryDate = DateTime.Today.AddDays(60);
            put.Underlying = stock;

            put.Volatility = 30;
            // A put struck at 100 with the underlying at 30 is worth its intrinsic 70.
            Assert.Equal(70, put.Last, 6);
            Assert.Equal(70, put.Ask, 6);
            Assert.Equal(70, put.Bid, 6);
        }
    }
}
