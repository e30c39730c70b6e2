using System;
using System.Linq;
using System.Threading;
using DataFeed;
using GammaExposureCharts;
using galdaLio.Underlyings;
using Xunit;

namespace Tests.GammaExposureChainStrikes
{
    /// <summary>048: the gamma exposure counts only the stored open interest whose option the underlying's chain holds.</summary>
    public class GammaExposureChainTests
    {
        [Fact]
        public void AStoredStrikeTheChainDoesNotHoldAddsNoExposure()
        {
            var symbol = new SymbolSelection { ImportTicker = "GEXTEST" + Guid.NewGuid().ToString("N") };
            Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.Run(symbol, () =>
            {
                DateTime expiry = DateTime.UtcNow.Date.AddDays(20);
                var underlying = Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.MakeUnderlying(symbol,
                    (expiry, 100.0, OptionSeries.CALL, 1000.0, 0.02),
                    (expiry, 120.0, OptionSeries.PUT, 800.0, 0.04));
                // The chain now lists the 100 call only: the stored 120 put has no option to price.
                var chain = new OptionChain();
                chain.Add(new OptionChainElement { Expiry = expiry, Strike = 100.0, Series = OptionSeries.CALL, Symbol = new SymbolSelection { TradingClass = "ABC" } });
                underlying.SetOptionsChain(chain);
                using (var calculator = new GammaExposureCalculator(underlying, null, GammaExposureCalculator.GexOptions.None))
                using (var done = new ManualResetEventSlim(false))
                {
                    calculator.Completed += (s, e) => done.Set();
                    calculator.ComputeGamma(20.0);
                    Assert.True(done.Wait(5000));
                    // 0.02 x 1000 x 100 x 20 x 20 x 0.01 = 8,000 at the 100 strike; nothing at 120.
                    Assert.Equal(new[] { 100.0 }, calculator.StrikeTotals.Keys.ToArray());
                    Assert.Equal(8000.0, calculator.ExpiryTotals.Values.Single().Net, 6);
                }
            });
        }
    }
}
