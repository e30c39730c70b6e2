using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using IxroLio.Volatility.Controls.Charts;
using PrinoTec.EasyScript;
using Xunit;

namespace Tests.VolatilityConeView
{
    /// <summary>061: the volatility cone, opened on a form, plots per window the yearly mean, deviation bands and range of the realised volatility.</summary>
    public class VolatilityConeTests
    {
        [Fact]
        public void TheConeShowsTheYearlyStatisticsOfTheRealisedVolatilityOfEachWindow()
        {
            // 400 daily closes of a random walk with a volatility that changes over time.
            var random = new Random(7);
            var bars = new BarSerie();
            double close = 100;
            var day = new DateTime(2024, 1, 1);
            for (int i = 0; i < 400; i++)
            {
                close *= 1 + (0.005 + 0.02 * Math.Abs(Math.Sin(i / 40.0))) * (random.NextDouble() * 2 - 1);
                bars.Append(new DataFeed.Bar(day.AddDays(i), close, close, close, close, 1000));
            }

            using (var form = new Form { Width = 900, Height = 600 })
            {
                var control = new ctlVolatilityCone { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                Application.DoEvents();
                // What INT_FullRedraw hands the worker (no expiries to mark; cone windows 2..11; the bars requested).
                object host = typeof(ctlVolatilityCone).GetField("chartHost", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                void Set(string name, object value) => host.GetType().GetField(name).SetValue(host, value);
                Set("Expiries", new List<DateTime>());
                Set("MaxWindow", 12);
                Set("SimulationDays", 400);
                var chart = (Chart)host.GetType().GetField("Chart").GetValue(host);
                // The bars arrive for the current (empty) request, as from the history request.
                typeof(ctlVolatilityCone).GetMethod("LoadCone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { Guid.Empty, bars });
                var until = DateTime.Now.AddSeconds(5);
                while (chart.Series[3].Points.Count == 0 && DateTime.Now < until)
                    Application.DoEvents();

                var prices = new TaSdkField(bars.GetCloseAsList(-1));
                Assert.Equal(Enumerable.Range(2, 10).Select(w => (double)w), chart.Series[0].Points.Select(p => p.XValue));
                for (int window = 2; window < 12; window++)
                {
                    double[] hv = TechnicalAnalysis.HistoricalVolatility(prices, window, 365, 1d).Data;
                    // Over the last 252 days: the mean and (population) deviation; the range over the 252 days before the last.
                    double[] year = hv.Skip(hv.Length - 252).ToArray();
                    double mean = year.Average();
                    double deviation = Math.Sqrt(year.Sum(v => (v - mean) * (v - mean)) / 252);
                    double[] range = hv.Skip(hv.Length - 253).Take(252).ToArray();
                    int i = window - 2;
                    Assert.Equal(mean, chart.Series[0].Points[i].YValues[0], 6);
                    Assert.Equal(new[] { mean + deviation, Math.Max(0, mean - deviation) }, chart.Series[1].Points[i].YValues, new Close());
                    Assert.Equal(new[] { mean + 2 * deviation, Math.Max(0, mean - 2 * deviation) }, chart.Series[2].Points[i].YValues, new Close());
                    Assert.Equal(new[] { range.Max(), range.Min() }, chart.Series[3].Points[i].YValues, new Close());
                }
                // The cone narrows with the window: short windows swing wider than long ones.
                Assert.True(chart.Series[3].Points[0].YValues[0] - chart.Series[3].Points[0].YValues[1] > chart.Series[3].Points[9].YValues[0] - chart.Series[3].Points[9].YValues[1]);
                // The Y2 axis reaches the highest value drawn (here the top of the range).
                Assert.Equal(chart.Series.Take(4).SelectMany(s => s.Points).Max(p => p.YValues[0]), chart.ChartAreas[0].AxisY2.Maximum, 6);
            }
        }

        sealed class Close : IEqualityComparer<double>
        {
            public bool Equals(double x, double y) => Math.Abs(x - y) < 1e-6;
            public int GetHashCode(double value) => 0;
        }
    }
}
