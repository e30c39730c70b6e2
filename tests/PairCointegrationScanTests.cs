using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using lorriTix;
using Xunit;

namespace Tests.PairCointegrationScan
{
    // 024_lorriTix: the pair scan's cointegration test (SpreadUtilities.ComputeCointegration, what CointegrationPair.FullRecalc
    // runs; CointegrationAndScannerFilter tests a cointegrated pair against two independent walks) on two series made here: too short a
    // history gives no result, and an abnormal price jump divides the pair's score and confidence.
    public class CointegrationScanTests
    {
        private static BarSerie Serie(double[] closes)
        {
            return new BarSerie(closes.Select((c, i) => new Bar(new DateTime(2024, 1, 1).AddDays(i), c, c, c, c, 100)).ToList());
        }

        private static JohansenCointegrationResults Compute(double[] a, double[] b)
        {
            var m0 = new Dictionary<long, Tuple<int, double>>(); var m1 = new Dictionary<long, Tuple<int, double>>();
            return App.Charting.SpreadUtilities.ComputeCointegration(Serie(a), Serie(b), new PeriodicityPair(Periodicity.Daily, 1), 1, 1,
                new CointegrationParams(), CointegrationCalculation.FULL, ref m0, ref m1);
        }

        // b: a random walk; a = 1.5 b + an AR(1) noise (cointegrated); c, d: two walks of their own.
        private static void Make(int seed, int n, out double[] a, out double[] b, out double[] c, out double[] d)
        {
            var rnd = new Random(seed);
            a = new double[n]; b = new double[n]; c = new double[n]; d = new double[n];
            double wb = 80, wc = 120, wd = 60, noise = 0;
            for (int i = 0; i < n; i++)
            {
                wb += rnd.NextDouble() - 0.5;
                wc += rnd.NextDouble() - 0.5;
                wd += rnd.NextDouble() - 0.5;
                noise = 0.4 * noise + (rnd.NextDouble() - 0.5);
                b[i] = wb; c[i] = wc; d[i] = wd; a[i] = 1.5 * wb + noise;
            }
        }

        [Fact]
        public void TooShortHistoryGivesNoResult()
        {
            Make(3, 9, out double[] a, out double[] b, out _, out _);

            JohansenCointegrationResults r = Compute(a, b);

            Assert.Null(r.zscore);
            Assert.Equal(0.0, r.cointegrationFactor);
            Assert.Equal(0.0, r.approxCointegrationConfidenceLevel);
        }

        [Fact]
        public void AbnormalJumpsDivideScoreAndConfidence()
        {
            Make(17, 300, out double[] a, out double[] b, out _, out _);
            a[100] *= 1.5;                          // one bar 50% up and back: two jumps beyond 30%

            JohansenCointegrationResults r = Compute(a, b);

            Assert.Equal(4.0, r.cointegrationDivisor);
            Assert.True(r.cointegrationFactor < 0.5);               // at most 1.47 * 1.3 before the divisor
            Assert.InRange(r.approxCointegrationConfidenceLevel, 0.0, 26.0); // at most 100.4 before the divisor
        }
    }
}
