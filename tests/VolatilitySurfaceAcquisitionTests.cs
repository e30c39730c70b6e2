using System;
using beeTheoreticals;
using beeTheoreticalsUI.Forms;
using galdaLio.Strategies;
using Xunit;

namespace Tests.VolatilitySurfaceAcquisition
{
    // 032's volatility surface window. The window itself can't open here: its constructor
    // loads its button images from paths whose names come from the encoded table (empty), so Image.FromFile throws.
    // Its acquisition entry, which 061's real-time volatility panel calls too, runs without the window.
    public class VolatilitySurfaceFormTests
    {
        [Fact]
        public void RunAcquisition_WithoutAMainUnderlying_ReportsFailureAtOnceAndNeverStarts()
        {
            var strategy = new StrategyContext();
            bool started = false;
            Tuple<bool, TheoreticalSurfacesCollection> result = null;

            frmVolatilitySurface.RunAcquisition(strategy, null, () => started = true, null,
                (ok, surfaces) => result = Tuple.Create(ok, surfaces));

            // the caller clears its running flag in onComplete, so even this early exit reports, on the calling thread
            Assert.NotNull(result);
            Assert.False(result.Item1);
            Assert.Null(result.Item2);
            Assert.False(started);
        }
    }
}
