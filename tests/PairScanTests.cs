using System;
using System.Collections.Generic;
using System.Linq;
using App.Charting;
using DataFeed;
using lorriTix;
using Xunit;

namespace Tests.PairScan
{
    // 024_lorriTix: the pair scan. Each pair's cointegration is computed from its two legs' bar series (CointegrationPair.FullRecalc)
    // and the scan's filter (Filters.Calculate) keeps the pairs whose measure passes its rule.
    public class PairScanTests
    {
        static ChartFeedSubscriber Leg(string symbol, double[] closes)
        {
            var selection = new ChartSelection { SymbolSelection = new SymbolSelection { Symbol = symbol }, Periodicity = Periodicity.Daily, Interval = 1 };
            var serie = new BarSerie(closes.Select((c, i) => new Bar(new DateTime(2024, 1, 1).AddDays(i), c, c, c, c, 100)).ToList());
            return new ChartFeedSubscriber(null, selection, serie);
        }

        [Fact]
        public void ScanKeepsTheCointegratedPairAndDropsTheIndependentOne()
        {
            var rnd = new Random(7);
            int n = 400;
            double[] a = new double[n], b = new double[n], c = new double[n];
            double noise = 0, wb = 100, wc = 100;
            for (int i = 0; i < n; i++)
            {
                wb += rnd.NextDouble() - 0.5;
                wc += rnd.NextDouble() - 0.45;
                noise = 0.5 * noise + (rnd.NextDouble() - 0.5);
                b[i] = wb; c[i] = wc; a[i] = 2 * wb + noise;    // a = 2 b + a stationary spread; c walks on its own
            }

            var legs = new[] { Leg("AAA", a), Leg("BBB", b), Leg("CCC", c), Leg("BBB", b) };
            var cointegrated = new CointegrationPair(legs[0], legs[1], null);
            var independent = new CointegrationPair(legs[2], legs[3], null);
            try
            {
                Assert.True(cointegrated.FullRecalc());
                Assert.True(independent.FullRecalc());

                var scan = new Filters();
                scan.AddFilter(new TFilterElement { columnID = TGridColumns.COINTEGRATION, oper = TFilterOperator.GREATER_OR_EQUAL, value = 0.2 });
                List<CointegrationPair> found = scan.Calculate(new List<CointegrationPair> { independent, cointegrated }, false, null, null, null, null, null);

                Assert.Same(cointegrated, Assert.Single(found));
            }
            finally
            {
                cointegrated.Dispose();
                independent.Dispose();
                foreach (var leg in legs) leg.Dispose();
            }
        }
    }
}
