using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using IxroLio.Tools;
using Xunit;

namespace Tests.MonteCarloPanel
{
    /// <summary>
    /// 059 Monte Carlo panel (ctlMontecarlo) opened on a form: it runs the 071 simulation over the inputs it is given and
    /// shows the chances of ending above, below and between two levels, the paths' average and bands, and the final prices.
    /// The generator's seed is random, so the checks hold for any seed.
    /// </summary>
    public class MonteCarloPanelTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        private static object State(ctlMontecarlo panel)
        {
            return Field<object>(panel, "simulationState");
        }

        private static bool Idle(ctlMontecarlo panel)
        {
            object state = State(panel);
            return Field<object>(state, "CancelSource") == null && Field<ButtonX>(panel, "runButton").Enabled
                && !Field<ProgressBarX>(state, "ProgressBar").Visible;
        }

        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(done());
        }

        // Opens the panel on a form, lets the run it starts by itself finish, then runs it again over the given inputs
        // with its run button.
        private static void Run(ctlMontecarlo panel, double price, double deviation, int days, int runs, double upside, double downside)
        {
            Pump(() => Idle(panel) && Field<Chart>(State(panel), "ResultChart").Series[1].Points.Count > 0);
            object state = State(panel);
            panel.InitialPrice = price;
            panel.StandardDeviation = deviation;
            panel.UpsideBEP = upside;
            panel.DownsideBEP = downside;
            Field<IntegerInput>(state, "StrikeCountInput").Value = days;
            Field<IntegerInput>(state, "VolatilityCountInput").Value = runs;
            Field<ButtonX>(panel, "runButton").PerformClick();
            Assert.NotNull(Field<object>(State(panel), "CancelSource"));
            Pump(() => Idle(panel));
        }

        private static double Shown(Label label)
        {
            return double.Parse(label.Text, CultureInfo.InvariantCulture);
        }

        private static Form Open(out ctlMontecarlo panel)
        {
            var form = new Form { Width = 900, Height = 600 };
            panel = new ctlMontecarlo { Dock = DockStyle.Fill };
            form.Controls.Add(panel);
            form.Show();
            return form;
        }

        [Fact]
        public void ARunShowsTheChancesOfItsFinalPricesAndThePathsAverage()
        {
            using (Open(out ctlMontecarlo panel))
            {
                Run(panel, 100, 5, 30, 2000, 110, 90);
                object state = State(panel);

                // The price histogram holds every run's final price; the chances shown are the shares of them above the
                // upper level, below the lower one and between.
                double[] finals = Field<Chart>(panel, "priceChart").Series[0].Points.Cast<DataPoint>().Select(p => p.YValues[0]).ToArray();
                Assert.Equal(2000, finals.Length);
                Assert.Equal(100.0 * finals.Count(p => p > 110) / 2000, Shown(Field<Label>(state, "GridLabel4")), 6);
                Assert.Equal(100.0 * finals.Count(p => p < 90) / 2000, Shown(Field<Label>(state, "GridLabel5")), 6);
                Assert.Equal(100.0 * finals.Count(p => p >= 90 && p <= 110) / 2000, Shown(Field<Label>(panel, "statusLabel")), 6);
                Assert.Equal(100.0 - Shown(Field<Label>(panel, "statusLabel")), Shown(Field<Label>(panel, "ChartNoteLabel")), 6);
                // The highest and lowest final prices, in the panel's format (its digits come from a string table that is not
                // in the source, so they are shown whole).
                Assert.Equal(Math.Round(finals.Max()), Shown(Field<Label>(panel, "ValueLabel")));
                Assert.Equal(Math.Round(finals.Min()), Shown(Field<Label>(panel, "NoteLabel")));

                // The path chart: a point a day from the start price; the last day's average is the final prices' mean and
                // the band of one deviation lies around it.
                Series[] series = Field<Chart>(state, "ResultChart").Series.Cast<Series>().ToArray();
                Assert.Equal(31, series[1].Points.Count);
                Assert.Equal(100, series[1].Points[0].YValues[0]);
                Assert.Equal(finals.Average(), series[1].Points[30].YValues[0], 6);
                Assert.True(series[2].Points[30].YValues[0] > series[1].Points[30].YValues[0]);
                Assert.Equal(series[1].Points[30].YValues[0] * 2, series[2].Points[30].YValues[0] + series[3].Points[30].YValues[0], 6);
                Assert.Equal(new[] { finals.Max(), finals.Min() }, series[0].Points[30].YValues);
            }
        }

        [Fact]
        public void LevelsNoRunCanReachGiveTheRangeNinetyEightAndOneToEachSide()
        {
            using (Open(out ctlMontecarlo panel))
            {
                // A step moves the price by at most half the deviation: 10 days of 2 stay within 90..110.
                Run(panel, 100, 2, 10, 500, 111, 89);
                object state = State(panel);
                Assert.Equal(1, Shown(Field<Label>(state, "GridLabel4")), 9);
                Assert.Equal(1, Shown(Field<Label>(state, "GridLabel5")), 9);
                Assert.Equal(98, Shown(Field<Label>(panel, "statusLabel")), 9);
                Assert.Equal(2, Shown(Field<Label>(panel, "ChartNoteLabel")), 9);
            }
        }

        [Fact]
        public void ReversedLevelsAreSwappedAndWrittenBack()
        {
            using (Open(out ctlMontecarlo panel))
            {
                Run(panel, 100, 2, 10, 200, 95, 105);
                Assert.Equal(105, panel.UpsideBEP);
                Assert.Equal(95, panel.DownsideBEP);
                Assert.Equal(95, Field<Chart>(State(panel), "ResultChart").ChartAreas[0].AxisY2.StripLines[2].IntervalOffset);
            }
        }

        [Fact]
        public void ASeriesOfOnlyEmptyPointsGivesNoRange()
        {
            var series = new Series();
            series.Points.AddXY(0, 1);
            series.Points[0].IsEmpty = true;
            var range = typeof(ctlMontecarlo).GetMethod("TryGetSeriesRange", BindingFlags.Static | BindingFlags.NonPublic);
            Assert.False((bool)range.Invoke(null, new object[] { series, 0.0, 0.0 }));
        }
    }
}
