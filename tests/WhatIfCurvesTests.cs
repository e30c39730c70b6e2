using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.WhatIf;
using Xunit;

namespace Tests.WhatIfCurves
{
    /// <summary>Job of 062: the what-if generator builds a curve from the segments the user enters and its preview plots it.</summary>
    public class GeneratorCurveTests
    {
        // ForwardTestUi.ChartStyleHelper (the generator preview) is internal to 062; it is reached by its Curve property.
        private static readonly Type PreviewType = Assembly.Load("062_App").GetType("ForwardTestUi.ChartStyleHelper", true);

        [Fact]
        public void EachSegmentWalksFromItsStartUntilItReachesItsEndAndThePreviewPlotsIt()
        {
            var curve = new GeneratorCurve();
            curve.Segments.Add(new GeneratorCurveSegment { StartPrice = 100, EndPrice = 104, Volatility = 20, Direction = 70 });
            curve.Segments.Add(new GeneratorCurveSegment { StartPrice = 104, EndPrice = 98, Volatility = 20, Direction = 70 });
            bool done = false;
            curve.OnGenerateComplete += (s, e) => done = true;
            using (var preview = (Control)Activator.CreateInstance(PreviewType, true))
            {
                PreviewType.GetProperty("Curve").SetValue(preview, curve);
                // Generate continues on the caller's synchronization context; under Mono a Windows Forms context posts to
                // the thread that first made one, which the runner may not pump here, so the test continues on the pool.
                SynchronizationContext previous = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
                try { curve.Generate(); }
                finally { SynchronizationContext.SetSynchronizationContext(previous); }
                DateTime limit = DateTime.Now.AddSeconds(20);
                while (!done && DateTime.Now < limit)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.True(done);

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

                // The preview plots every shown price (series 1) and its Bollinger band (series 0).
                var chart = (Chart)PreviewType.GetField("chart", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(preview);
                // The preview replots through its own thread's queue.
                for (limit = DateTime.Now.AddSeconds(5); chart.Series[1].Points.Count == 0 && DateTime.Now < limit; Thread.Sleep(10))
                    Application.DoEvents();
                Assert.Equal(curve.DisplayData.Count, chart.Series[1].Points.Count);
                int n = 0;
                foreach (KeyValuePair<DateTime, GeneratorCurveItemData> shown in curve.DisplayData)
                {
                    Assert.Equal(curve.Results[shown.Key], shown.Value.Price);
                    Assert.Equal(shown.Value.Price, chart.Series[1].Points[n].YValues[0]);
                    Assert.True(shown.Value.BollingerTop >= shown.Value.BollingerBottom && shown.Value.BollingerBottom > 0);
                    Assert.Equal(new[] { shown.Value.BollingerTop, shown.Value.BollingerBottom }, chart.Series[0].Points[n].YValues);
                    n++;
                }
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

    /// <summary>Job of 062: a forward curve continues the strategy's main underlying history through the segments' dates and prices.</summary>
    public class ForwardCurveTests
    {
        [Fact]
        public void DailySegmentRunsFromItsStartPriceToItsEndPriceOnWeekdaysAfterTheHistory()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            var history = new BarSerie();
            DateTime day = new DateTime(2026, 1, 5);
            for (int i = 0; i < 40; i++, day = day.AddDays(day.DayOfWeek == DayOfWeek.Friday ? 3 : 1))
                history.Append(new Bar(day, 100 + i % 5, 101 + i % 5, 99 + i % 5, 100 + i % 5, 1000));
            stock.SetHistoricalData(history, null);
            strategy.Calculate(DateTime.Today);

            var curve = new ForwardCurve();
            curve.Segments.Add(new ForwardCurveSegment { StartDate = new DateTime(2026, 3, 2), EndDate = new DateTime(2026, 3, 20), StartPrice = 104, EndPrice = 120, TimeFrame = new PeriodicityPair(Periodicity.Daily, 1) });
            var done = new ManualResetEventSlim();
            curve.OnGenerateComplete += (s, e) => done.Set();
            curve.Generate(strategy);
            Assert.True(done.Wait(20000));

            Assert.True(curve.DataGenerated);
            Assert.Equal(40, curve.InitialBarIndex);
            List<KeyValuePair<DateTime, double>> points = curve.Results.OrderBy(p => p.Key).ToList();
            Assert.Equal(curve.Bars.Count - 40, points.Count);
            Assert.Equal(new DateTime(2026, 3, 2), points[0].Key.Date);
            Assert.Equal(104d, points[0].Value);
            Assert.Equal(new DateTime(2026, 3, 20), points[points.Count - 1].Key);
            Assert.Equal(120d, points[points.Count - 1].Value);
            Assert.All(points, p => Assert.True(p.Key > history.GetLastDateTime() && p.Key.DayOfWeek != DayOfWeek.Saturday && p.Key.DayOfWeek != DayOfWeek.Sunday && p.Value > 0));
            // The shown data carries the price with the Bollinger band and volatility computed over history and curve.
            Assert.All(curve.DisplayData, d => Assert.True(d.Value.Price == curve.Results[d.Key] && d.Value.BollingerTop > d.Value.BollingerBottom && d.Value.Volatility > 0));
        }
    }
}
