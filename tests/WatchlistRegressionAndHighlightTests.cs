using System.Collections.Generic;
using System.Windows.Forms;
using Support;
using Xunit;

namespace Tests.WatchlistRegressionAndHighlight
{
    /// <summary>The least-squares fit behind the watchlist's beta column (ctlWatchlist.CalculateRegression): alpha is the slope,
    /// beta the intercept, r2 the squared correlation; degenerate inputs give zeros.</summary>
    public class WatchlistRegressionTests
    {
        static List<Vector2Swapped> Points(params double[] xy)
        {
            var list = new List<Vector2Swapped>();
            for (int i = 0; i < xy.Length; i += 2)
                list.Add(new Vector2Swapped { X = xy[i], Y = xy[i + 1] });
            return list;
        }

        [Fact]
        public void FitGivesSlopeInterceptAndSquaredCorrelation()
        {
            dalmeRel.ctlWatchlist.CalculateRegression(Points(1, 3, 2, 5, 3, 7), out double alpha, out double beta, out double r2);
            Assert.Equal(2d, alpha, 10);
            Assert.Equal(1d, beta, 10);
            Assert.Equal(1d, r2, 10);

            // Scattered points (sumX 10, sumY 6.2, sumXY 17.8, sumX2 30, sumY2 10.84 over 4): a = 9.2, b = 20, v = 20 * 4.92.
            dalmeRel.ctlWatchlist.CalculateRegression(Points(1, 1, 2, 1, 3, 2, 4, 2.2), out alpha, out beta, out r2);
            Assert.Equal(0.46, alpha, 10);
            Assert.Equal(0.4, beta, 10);
            Assert.Equal(9.2 * 9.2 / (20 * 4.92), r2, 10);
        }

        [Fact]
        public void DegenerateInputsGiveZeros()
        {
            dalmeRel.ctlWatchlist.CalculateRegression(Points(2, 1, 2, 5, 2, 9), out double alpha, out double beta, out double r2);
            Assert.Equal(new[] { 0d, 0d, 0d }, new[] { alpha, beta, r2 });

            // Flat Y: slope 0 and intercept the level, r2 stays 0.
            dalmeRel.ctlWatchlist.CalculateRegression(Points(1, 4, 2, 4, 3, 4), out alpha, out beta, out r2);
            Assert.Equal(new[] { 0d, 4d, 0d }, new[] { alpha, beta, r2 });

            dalmeRel.ctlWatchlist.CalculateRegression(null, out alpha, out beta, out r2);
            Assert.Equal(new[] { 0d, 0d, 0d }, new[] { alpha, beta, r2 });
        }
    }

    /// <summary>The highlight setting broadcast (ctlWatchlist.SetHighlightSetting) reaches every live watchlist whose window
    /// exists, and no watchlist once it is disposed.</summary>
    public class WatchlistHighlightBroadcastTests
    {
        sealed class RecordingWatchlist : dalmeRel.ctlWatchlist
        {
            public readonly List<bool> Received = new List<bool>();
            public override void SetAllHighlightSetting(bool enable) { Received.Add(enable); }
        }

        [Fact]
        public void BroadcastReachesShownWatchlistsOnlyUntilDisposed()
        {
            using (var form = new Form())
            {
                var shown = new RecordingWatchlist();
                var unshown = new RecordingWatchlist();
                form.Controls.Add(shown);
                form.Show();
                try
                {
                    dalmeRel.ctlWatchlist.SetHighlightSetting(true);
                    Assert.Equal(new[] { true }, shown.Received);
                    Assert.Empty(unshown.Received);

                    shown.Dispose();
                    dalmeRel.ctlWatchlist.SetHighlightSetting(false);
                    Assert.Equal(new[] { true }, shown.Received);
                }
                finally
                {
                    unshown.Dispose();
                }
            }
        }
    }
}
