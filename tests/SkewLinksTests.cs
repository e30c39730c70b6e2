using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using galdaLio.Options;
using IxroLio.Tools;
using Xunit;

namespace Tests.OptionAnalyticsAndWorkflow
{
    /// <summary>059: the volatility skew follows the 25-delta option of a wing: three linked strikes, rolled toward the one
    /// whose delta is nearest 0.25, and the 25-delta volatility interpolated between the two strikes around it.</summary>
    public class SkewLinksTests
    {
        // A call whose delta is given: an option's own delta comes from the pricing that the links do not run (027's
        // Option.Calculate needs a theoretical quote).
        private sealed class QuotedCall : OptionBlackScholesCall
        {
            private readonly double delta;
            public QuotedCall(double strike, double volatility, double delta) : base(null, new SymbolSelection())
            {
                Strike = strike;
                Volatility = volatility;
                this.delta = delta;
            }
            public override double Delta => delta;
        }

        private sealed class QuotedPut : OptionBlackScholesPut
        {
            private readonly double delta;
            public QuotedPut(double strike, double volatility, double delta) : base(null, new SymbolSelection())
            {
                Strike = strike;
                Volatility = volatility;
                this.delta = delta;
            }
            public override double Delta => delta;
        }

        private static OptionSeriesLinks Links(params Option[] calls)
        {
            var links = new OptionSeriesLinks();
            for (int i = 0; i < calls.Length; i++)
                links.SetOption(calls[i], i);
            return links;
        }

        [Fact]
        public void TheLinksRollTowardTheStrikeWhoseDeltaIsNearestAQuarter()
        {
            var low = Links(new QuotedCall(90, 25, 0.75), new QuotedCall(100, 22, 0.55), new QuotedCall(110, 20, 0.31));
            // The highest strike is the nearest to a quarter delta: the wing moves up a strike.
            Assert.Equal(StrikeDirection.INCREASE, low.NextStrikeDirection);
            var high = Links(new QuotedCall(120, 20, 0.2), new QuotedCall(130, 21, 0.1), new QuotedCall(140, 23, 0.05));
            Assert.Equal(StrikeDirection.DECREASE, high.NextStrikeDirection);
            var middle = Links(new QuotedCall(100, 20, 0.45), new QuotedCall(110, 22, 0.27), new QuotedCall(120, 25, 0.15));
            Assert.Equal(StrikeDirection.NONE, middle.NextStrikeDirection);
            low.SetOption(null, 1);
            Assert.Equal(StrikeDirection.NONE, low.NextStrikeDirection);
        }

        [Fact]
        public void TheQuarterDeltaVolatilityIsInterpolatedBetweenTheStrikesAroundIt()
        {
            // Delta 0.25 lies between the 110 (0.35) and 120 (0.15) calls, halfway: volatility 22.5, strike 115.
            var links = Links(new QuotedCall(100, 20, 0.55), new QuotedCall(110, 21, 0.35), new QuotedCall(120, 24, 0.15));
            Assert.Equal(22.5, links.GetDelta25Volatility(out double strike), 9);
            Assert.Equal(115.0, strike, 9);
            // Below the middle strike's delta: between the lowest two, a quarter of the way (0.30 -> 0.10).
            links = Links(new QuotedCall(100, 20, 0.30), new QuotedCall(110, 24, 0.10), new QuotedCall(120, 26, 0.05));
            Assert.Equal(21.0, links.GetDelta25Volatility(out strike), 9);
            Assert.Equal(102.5, strike, 9);
            // A put wing: delta -0.25 lies between the 90 (-0.15) and 100 (-0.35) puts, halfway.
            links = Links(new QuotedPut(90, 26, -0.15), new QuotedPut(100, 22, -0.35), new QuotedPut(110, 20, -0.6));
            links.Series = OptionSeries.PUT;
            Assert.Equal(24.0, links.GetDelta25Volatility(out strike), 9);
            Assert.Equal(95.0, strike, 9);
            links.SetOption(null, 0);
            Assert.True(double.IsNaN(links.GetDelta25Volatility(out strike)) && double.IsNaN(strike));
        }

        [Fact]
        public void TheSkewnessIsTheMiddleCallVolatilityLessTheMiddlePutVolatility()
        {
            var calls = Links(new QuotedCall(100, 20, 0.55), new QuotedCall(110, 21, 0.35), new QuotedCall(120, 24, 0.15));
            var puts = Links(new QuotedPut(90, 26, -0.15), new QuotedPut(100, 23, -0.35), new QuotedPut(110, 20, -0.6));
            var status = new SkewnessStatus();
            Assert.True(status.SetFromLinks(calls, puts));
            Assert.Equal(110, status.CallStrike);
            Assert.Equal(100, status.PutStrike);
            Assert.Equal(-2.0, status.Skewness, 9);
            Assert.Equal(-0.35, status.PutDelta, 9);
            // A put strike above the call strike is refused and leaves the status as it was.
            var high = Links(new QuotedPut(110, 26, -0.15), new QuotedPut(120, 23, -0.35), new QuotedPut(130, 20, -0.6));
            Assert.False(status.SetFromLinks(calls, high));
            Assert.Equal(100, status.PutStrike);

            string file = Path.GetTempFileName();
            try
            {
                status.SymbolID = "ABC";
                Assert.True(status.SaveToFile(file));
                var read = SkewnessStatus.LoadFromFile(file);
                Assert.Equal(new[] { 110.0, 21, 100, 23, -0.35 }, new[] { read.CallStrike, read.CallVolatility, read.PutStrike, read.PutVolatility, read.PutDelta });
                Assert.Equal("ABC", read.SymbolID);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void TheSkewCalculatorLinksTheThreeStrikesNearestThePriceAndReportsTheirVolatility()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "SKEW", OptionsData = new OptionsSymbol { Style = OptionClass.EUROPEAN, Method = OptionCalcMethod.BLACKSCHOLES } }) { Last = 103 };
            var chain = new OptionChain();
            DateTime expiry = DateTime.Today.AddDays(60);
            foreach (double k in new[] { 80.0, 90, 100, 110, 120 })
                foreach (var series in new[] { OptionSeries.CALL, OptionSeries.PUT })
                    chain.Add(new OptionChainElement { Expiry = expiry, Strike = k, Series = series, Symbol = new SymbolSelection { TradingClass = "ABC", ImportTicker = "O" + k + series, SuggestedSecurityType = series == OptionSeries.CALL ? SecurityType.OPTION_BLACKSCHOLES_CALL : SecurityType.OPTION_BLACKSCHOLES_PUT } });
            stock.SetOptionsChain(chain);
            Assert.True(strategy.AddSecurity(stock));
            strategy.Calculate(DateTime.Today);

            using (var skew = new SkewCalculator { Strategy = strategy, Selection = new OptionChainTradingClassExpirySelection("ABC", expiry) })
            {
                // 100, 110 and 90 are the strikes nearest 103 (80 and 120 are farther).
                Assert.Equal(90, skew.LowestStrike);
                Assert.Equal(110, skew.HighestStrike);
                var calls = new ConcurrentDictionary<double, double>();
                var puts = new ConcurrentDictionary<double, double>();
                skew.GetData(calls, puts);
                Assert.Equal(new[] { 90.0, 100, 110 }, calls.Keys.OrderBy(k => k));
                Assert.Equal(new[] { 90.0, 100, 110 }, puts.Keys.OrderBy(k => k));
                // Each point is its option's volatility: options added from the chain start at 20.
                Assert.All(calls.Values.Concat(puts.Values), v => Assert.Equal(20, v));
            }
        }
    }
}
