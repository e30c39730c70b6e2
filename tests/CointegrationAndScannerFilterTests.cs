using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataFeed;
using lorriTix;
using Xunit;

namespace Tests.CointegrationAndScannerFilter
{
    // 024_lorriTix: a scanner filter as the cointegration monitor saves and reads it back.
    public class FilterElementTests
    {
        [Fact]
        public void FilterSurvivesSaveAndForeignDataReadsAsNull()
        {
            var filter = new TFilterElement { oper = TFilterOperator.GREATER_OR_EQUAL, value = -1.75, absoluteValue = true, columnID = TGridColumns.ZSCORE_LAST_VALUE };
            var ms = new MemoryStream();
            filter.SaveBinaryWriter(new BinaryWriter(ms));
            ms.Position = 0;
            TFilterElement read = TFilterElement.ReadBinaryReader(new BinaryReader(ms));

            Assert.Equal(TFilterOperator.GREATER_OR_EQUAL, read.oper);
            Assert.Equal(-1.75, read.value);
            Assert.True(read.absoluteValue);
            Assert.Equal(TGridColumns.ZSCORE_LAST_VALUE, read.columnID);

            var other = new MemoryStream();
            var inner = new MemoryStream();
            new BinaryWriter(inner).Write(12345);
            calneVo.LoadSave.Write(new BinaryWriter(other), inner);
            other.Position = 0;
            Assert.Null(TFilterElement.ReadBinaryReader(new BinaryReader(other)));
        }
    }

    // 024_lorriTix: the cointegration of two bar series, as CointegrationPair.FullRecalc computes it.
    public class CointegrationTests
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

        [Fact]
        public void CointegratedPairScoresAboveIndependentOneAndFindsItsHedgeRatio()
        {
            var rnd = new Random(7);
            int n = 400;
            double[] b = new double[n], a = new double[n], c = new double[n];
            double noise = 0, wb = 100, wc = 100;
            for (int i = 0; i < n; i++)
            {
                wb += rnd.NextDouble() - 0.5;
                wc += rnd.NextDouble() - 0.45;
                noise = 0.5 * noise + (rnd.NextDouble() - 0.5);
                b[i] = wb; c[i] = wc; a[i] = 2 * wb + noise; // a = 2 b + a stationary spread
            }

            JohansenCointegrationResults pair = Compute(a, b);
            JohansenCointegrationResults independent = Compute(c, b);

            Assert.Equal(n, pair.zscore.Length);
            Assert.InRange(pair.beta[n - 1], 1.9, 2.1);
            Assert.True(pair.numCrossingsZScore > 20);
            Assert.True(pair.cointegrationFactor > 0.2);
            Assert.Equal(1.645, pair.PACF.confidence95 / pair.PACF.stddev, 3); // the PACF band: the normal quantile at 0.95
            Assert.True(independent.cointegrationFactor < pair.cointegrationFactor);
            Assert.True(independent.numCrossingsZScore < pair.numCrossingsZScore);
        }

        [Fact]
        public void PositionStillOpenAtTheLastBarIsReportedAsTheFinalPosition()
        {
            // The z-score climbs back above -2 at bar 1 (a long entry) and never crosses zero after.
            double[] z = { -2.5, -1.5, -0.5 };
            double[] a = { 10, 11, 12 };
            double[] b = { 5, 5, 5 };
            var best = new ZScoreBacktestResult();
            var fixedLevels = new ZScoreBacktestResult();
            Cointegration.AngleMath.RunZScoreBacktest(z, a, b, 1, ref best, ref fixedLevels);

            Assert.Equal(1, fixedLevels.numTrades);
            Assert.Equal(1.0, fixedLevels.profitLoss, 9);
            Assert.Equal(1, fixedLevels.finalPosition);
            Assert.Equal(1, best.finalPosition);
        }

        [Fact]
        public void RegressionBandsTakeTheInterceptAtTheMeanOfTheWindow()
        {
            double[] values = Enumerable.Range(0, 10).Select(i => (double)i).ToArray();

            App.Charting.BacktestRunner.ComputeRegressionBands(values, 4, out double[] slopes, out double[] intercepts,
                out double[] forecasts, out double[] rSquared, out _);

            // The window ending at index 9 holds 6, 7, 8, 9 at x = 0..3: the line is y = 6 + x.
            Assert.Equal(1.0, slopes[9], 9);
            Assert.Equal(6.0, intercepts[9], 9);
            Assert.Equal(10.0, forecasts[9], 9);
            Assert.Equal(1.0, rSquared[9], 9);
        }
    }
}
