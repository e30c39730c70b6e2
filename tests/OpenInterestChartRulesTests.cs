using System;
using System.Linq;
using DataFeed;
using OpenInterest;
using Xunit;

namespace Tests.OptionAnalyticsAndWorkflow
{
    /// <summary>
    /// 051's charts plot what 077 computes from the open interest stored for a chain: the option pain per settlement
    /// strike (OpenInterestChartControl) and the cumulative call/put shares per strike (CtlDistribution). Both views are
    /// still out of the build (051's csproj says why); these are the rules they rest on.
    /// </summary>
    public class OpenInterestChartRulesTests
    {
        [Fact]
        public void OptionPainIsWhatCallsAndPutsPayIfTheUnderlyingSettlesAtEachStrike()
        {
            var symbol = new SymbolSelection { ImportTicker = "OIPTEST" + Guid.NewGuid().ToString("N") };
            GammaExposureTests.Run(symbol, () =>
            {
                DateTime expiry = DateTime.UtcNow.Date.AddDays(30);
                // Multiplier 100: calls 2/10/5 and puts 4/6/3 contracts at 90/100/110.
                GammaExposureTests.MakeUnderlying(symbol,
                    (expiry, 90.0, OptionSeries.CALL, 2.0, 0.0), (expiry, 100.0, OptionSeries.CALL, 10.0, 0.0), (expiry, 110.0, OptionSeries.CALL, 5.0, 0.0),
                    (expiry, 90.0, OptionSeries.PUT, 4.0, 0.0), (expiry, 100.0, OptionSeries.PUT, 6.0, 0.0), (expiry, 110.0, OptionSeries.PUT, 3.0, 0.0));
                var pain = new OpenInterestOptionPainDB(symbol).GetChartData(null);
                Assert.Equal(new[] { 90.0, 100.0, 110.0 }, pain.Keys);
                // At 90: puts 100 and 110 pay 10 x 600 + 20 x 300. At 100: the 90 call pays 10 x 200, the 110 put 10 x 300.
                // At 110: the 90 and 100 calls pay 20 x 200 + 10 x 1000.
                Assert.Equal(new[] { 0.0, 2000.0, 14000.0 }, pain.Values.Select(v => v.Call));
                Assert.Equal(new[] { 12000.0, 3000.0, 0.0 }, pain.Values.Select(v => v.Put));
            });
        }

        [Fact]
        public void DistributionGivesRunningCallAndPutSharesAndTrimsTheFlatTail()
        {
            var symbol = new SymbolSelection { ImportTicker = "OIDTEST" + Guid.NewGuid().ToString("N") };
            GammaExposureTests.Run(symbol, () =>
            {
                DateTime expiry = DateTime.UtcNow.Date.AddDays(30);
                GammaExposureTests.MakeUnderlying(symbol,
                    (expiry, 100.0, OptionSeries.CALL, 1.0, 0.0), (expiry, 110.0, OptionSeries.CALL, 1.0, 0.0), (expiry, 120.0, OptionSeries.CALL, 2.0, 0.0),
                    (expiry, 100.0, OptionSeries.PUT, 2.0, 0.0), (expiry, 110.0, OptionSeries.PUT, 1.0, 0.0), (expiry, 120.0, OptionSeries.PUT, 1.0, 0.0));
                var distribution = new OpenInterestDistributionDB(symbol).GetChartData(null);
                // Calls run 25, 50, 100 and puts 50, 25, 0; 120 (calls past 99, puts under 1) is the flat tail and goes.
                Assert.Equal(new[] { 100.0, 110.0 }, distribution.Keys);
                Assert.Equal(new[] { 25.0, 50.0 }, distribution.Values.Select(v => v.CallRatio));
                Assert.Equal(new[] { 50.0, 25.0 }, distribution.Values.Select(v => v.PutRatio));
                Assert.Equal(new[] { 2.0, 1.0 }, distribution.Values.Select(v => v.PutOpenInterest));
            });
        }
    }
}
