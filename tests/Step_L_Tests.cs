using System;
using DataFeed;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using Xunit;

namespace Tests.StepL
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
            longCall = AddCall(strategy, stock, 100, 1, 5);
            shortCall = AddCall(strategy, stock, 110, -1, 2);
            return strategy;
        }

        private static OptionBlackScholesCall AddCall(StrategyContext strategy, Underlying stock, double strike, double qty, double price)
        {
            var call = new OptionBlackScholesCall(null, new SymbolSelection());
            call.Strike = strike;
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
