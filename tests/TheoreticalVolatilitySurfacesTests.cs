using System;
using System.Collections.Generic;
using System.IO;
using beeTheoreticals;
using DataFeed;
using Xunit;

namespace Tests.TheoreticalVolatilitySurfaces
{
    // Theoretical volatility surfaces (031_beeTheoreticals): curves per maturity scale a base
    // volatility; the surface blends the two nearest maturities; the surfaces collection is saved
    // to a file and loaded back, as the option pricing of the strategies reads it.
    public class TheoreticalSurfaceTests
    {
        // a curve whose every point is the same factor of the base volatility
        private static TheoreticalCurve Curve(double factor)
        {
            var c = new TheoreticalCurve();
            c.SetCurve(new SortedDictionary<double, double> { { -10, factor }, { 0, factor }, { 10, factor } });
            return c;
        }

        private static TheoreticalSurface Surface()
        {
            var s = new TheoreticalSurface();
            s.Curves.Add(30, Curve(1.2));
            s.Curves.Add(60, Curve(0.9));
            return s;
        }

        [Fact]
        public void SurfaceBlendsMaturitiesAndLoadsBackFromFile()
        {
            var collection = new TheoreticalSurfacesCollection();
            collection.Surfaces.TryAdd("SPX", Tuple.Create(Surface(), Surface()));
            string file = Path.Combine(Path.GetTempPath(), "theoretical_surfaces_" + Guid.NewGuid().ToString("N") + ".sur");
            try
            {
                collection.SaveToFile(file);
                var back = TheoreticalSurfacesCollection.LoadFromFile(file);

                var call = back.Surfaces["SPX"].Item1;
                // 30 days: 1.2 x 25, 60 days: 0.9 x 25; 40 days lies 1/3 of the way: 2/3 x 30 + 1/3 x 22.5
                Assert.Equal(30.0, call.GetBlendedVolatility(30, 100, 105, 25), 6);
                Assert.Equal(22.5, call.GetBlendedVolatility(60, 100, 105, 25), 6);
                Assert.Equal(27.5, call.GetBlendedVolatility(40, 100, 105, 25), 6);
                // outside the maturities the nearest curve holds
                Assert.Equal(30.0, call.GetBlendedVolatility(5, 100, 105, 25), 6);
                Assert.Equal(22.5, call.GetBlendedVolatility(400, 100, 105, 25), 6);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void SurfaceBlendsTheTwoMaturitiesAroundTheRequestedDays()
        {
            var s = new TheoreticalSurface();
            s.Curves.Add(10, Curve(1.2));
            s.Curves.Add(20, Curve(1.0));
            s.Curves.Add(60, Curve(0.6));
            // 25 days lies between 20 and 60: 7/8 x 25 + 1/8 x 15, not a blend of 10 and 20 days
            Assert.Equal(23.75, s.GetBlendedVolatility(25, 100, 105, 25), 6);
        }

        [Fact]
        public void Rules_FlatSurfaceGivesBaseAndImplausibleVolatilityFallsBack()
        {
            // a default surface (every point 1) holds no data: the base volatility is used
            Assert.Equal(25.0, TheoreticalSurface.CreateDefaultSurface(OptionSeries.CALL).GetBlendedVolatility(45, 100, 110, 25));
            // below 0.2 the result is replaced by half the base volatility
            var s = new TheoreticalSurface();
            s.Curves.Add(30, Curve(0.001));
            Assert.Equal(12.5, s.GetBlendedVolatility(30, 100, 100, 25));
            // a reference price of zero gives no strike distance: the base volatility
            Assert.Equal(25.0, Curve(1.2).GetPercent(0, 100, 25));
        }
    }
}
