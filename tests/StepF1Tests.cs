using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DataFeed;
using galdaLio.Strategies;
using IxroLio.WhatIf;
using Xunit;

namespace Tests.StepF1
{
    /// <summary>Job of 062: the what-if generator builds a forward curve from the segments the user enters.</summary>
    public class GeneratorCurveTests
    {
        [Fact]
        public void EachSegmentWalksFromItsStartUntilItReachesItsEndOnWeekdays()
        {
            var curve = new GeneratorCurve();
            curve.Segments.Add(new GeneratorCurveSegment { StartPrice = 100, EndPrice = 104, Volatility = 20, Direction = 70 });
            curve.Segments.Add(new GeneratorCurveSegment { StartPrice = 104, EndPrice = 98, Volatility = 20, Direction = 70 });
            var done = new ManualResetEventSlim();
            curve.OnGenerateComplete += (s, e) => done.Set();
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            try
            {
                curve.Generate();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
            Assert.True(done.Wait(20000));

            List<KeyValuePair<DateTime, double>> points = curve.Results.OrderBy(p => p.Key).ToList();
            // Today's point is the first segment's start price; every later point is one weekday further on.
            Assert.Equal(DateTime.Now.Date, points[0].Key);
            Assert.Equal(100d, points[0].Value);
            for (int i = 1; i < points.Count; i++)
            {
                Assert.True(points[i].Key > points[i - 1].Key);
                Assert.NotEqual(DayOfWeek.Saturday, points[i].Key.DayOfWeek);
                Assert.NotEqual(DayOfWeek.Sunday, points[i].Key.DayOfWeek);
            }
            // The walk of a segment stops at its first step that reaches the segment's end price.
            int index = 1;
            foreach (GeneratorCurveSegment segment in curve.Segments)
            {
                Func<double, bool> reached = p => segment.EndPrice > segment.StartPrice ? p >= segment.EndPrice : p <= segment.EndPrice;
                while (!reached(points[index].Value))
                    index++;
                index++;
            }
            Assert.Equal(points.Count, index);
            // Every shown point carries its price and the Bollinger band computed over the prices.
            Assert.Equal(points.Count <= 4096 ? points.Count : curve.DisplayData.Count, curve.DisplayData.Count);
            foreach (KeyValuePair<DateTime, GeneratorCurveItemData> shown in curve.DisplayData)
            {
                Assert.Equal(curve.Results[shown.Key], shown.Value.Price);
                Assert.True(shown.Value.BollingerTop >= shown.Value.BollingerBottom && shown.Value.BollingerBottom > 0);
            }
        }
    }

    /// <summary>Job of 062: the what-if extension joins its strategy and saves and restores the strategy's curves.</summary>
    public class WhatIfExtensionTests
    {
        [Fact]
        public void SavedCurvesComeBackIntoAnotherStrategysExtension()
        {
            var strategy = new StrategyContext();
            var saved = new WhatIfExtension(ref strategy);
            Assert.Contains(saved, strategy.Extensions);
            saved.Curve.Segments.Add(new GeneratorCurveSegment { StartPrice = 100, EndPrice = 120, Volatility = 25, Direction = 60 });
            saved.ForwardCurve.Segments.Add(new ForwardCurveSegment { StartDate = new DateTime(2026, 1, 5), EndDate = new DateTime(2026, 2, 6), StartPrice = 50, EndPrice = 55, TimeFrame = new PeriodicityPair(Periodicity.Daily, 1) });
            List<byte> data = saved.GetExtensionData();

            var other = new StrategyContext();
            var restored = new WhatIfExtension(ref other);
            Assert.False(restored.CheckData(data));
            restored.SetExtensionData(data);
            Assert.True(restored.CheckData(data));
            GeneratorCurveSegment g = Assert.Single(restored.Curve.Segments);
            Assert.Equal(new[] { 100d, 120d, 25d, 60d }, new[] { g.StartPrice, g.EndPrice, g.Volatility, g.Direction });
            ForwardCurveSegment f = Assert.Single(restored.ForwardCurve.Segments);
            Assert.Equal(new DateTime(2026, 2, 6), f.EndDate);
            Assert.Equal(55d, f.EndPrice);
            Assert.Equal(Periodicity.Daily, f.TimeFrame.Periodicity);
        }
    }
}
