using System;
using System.Collections.Generic;
using System.Linq;
using beeCorrelation;
using DataFeed;
using Xunit;

namespace Tests.StepH2
{
    public class CorrelationTests
    {
        private static BarSerie Serie(double[] closes)
        {
            return new BarSerie(closes.Select((c, i) => new Bar(new DateTime(2024, 1, 1).AddDays(i), c, c + 1, c - 1, c, 100)).ToList());
        }

        [Fact]
        public void CorrelationData_gives_the_pair_the_coefficient_of_its_last_window()
        {
            double[] a = { 10, 11, 13, 12, 15, 14, 16, 18, 17, 19, 21, 20 };
            double[] c = { 50, 48, 49, 47, 45, 46, 44, 41, 43, 40, 42, 39 };
            var progress = new List<int>();
            var data = new CorrelationData(new Dictionary<string, BarSerie> { { "C", Serie(c) }, { "A", Serie(a) } },
                (s, p) => progress.Add(p), 5);

            // Last 5 closes: a 18,17,19,21,20 (mean 19), c 41,43,40,42,39 (mean 41):
            // sum dxdy = -4, sum dx2 = sum dy2 = 10, so r = -4 / 10 = -0.4.
            var pair = data.Data.Values.Single();
            Assert.Equal("A", pair.Name1);
            Assert.Equal(-0.4, pair.Value, 9);
            Assert.Equal(-0.4, data.GetValue("C", "A"), 9);
            Assert.Equal(-0.4, data.AverageCorrelationByName["C"], 9);
            Assert.Equal(new[] { 100 }, progress.ToArray());
        }
    }

    public class HistoricalSimulationTests
    {
        [Fact]
        public void CreateSimulationData_appends_simulated_bars_that_continue_from_the_last_close()
        {
            var bars = new List<Bar>();
            var rnd = new Random(3);
            double c = 100;
            for (int i = 0; i < 60; i++)
            {
                double o = c;
                c = c * (1 + (rnd.NextDouble() - 0.45) * 0.04);
                bars.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), o, Math.Max(o, c) + 0.5, Math.Min(o, c) - 0.5, c, 1000 + i, 10));
            }
            var source = new BarSerie(bars);

            var result = Montecarlo.HistoricalDataSimulation.CreateSimulationData(source, 30, 10, 0, 86400);

            Assert.Equal(90, result.Count);
            var items = result.GetItems();
            Assert.Equal(c, items[59].Close);
            var simulated = items.Skip(60).ToList();
            Assert.All(simulated, b => Assert.InRange(b.Close, c * 0.7, c * 1.5));
            Assert.All(simulated, b => Assert.True(b.High >= Math.Max(b.Open, b.Close) && b.Low <= Math.Min(b.Open, b.Close)));
            Assert.InRange(Math.Abs(simulated[0].Close - c), 0, c * 0.1);
            Assert.Equal(30, Montecarlo.HistoricalDataSimulation.CreateSimulationData(source, 30, 10, 0, 86400, -1, false).Count);
            Assert.Null(Montecarlo.HistoricalDataSimulation.CreateSimulationData(new BarSerie(bars.Take(4).ToList()), 30, 10, 0, 86400));
        }
    }
}
