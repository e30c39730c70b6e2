using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Volatility.Controls.Comparison;
using VolatilityCharts;
using Xunit;

namespace Tests.HistoricalImpliedComparisonView
{
    /// <summary>061: the historical/implied volatility comparison view, opened on a form with a saved comparison set (each
    /// underlying's historical volatility and its implied volatilities per horizon), shows one row per underlying and
    /// charts, per horizon, historical over implied volatility.</summary>
    public class HistoricalImpliedComparisonTests
    {
        // A runner block as ComparisonRunner.Save writes it: marker, version 2, symbol, last price, historical volatility,
        // status, the implied volatility per horizon, enabled flag.
        static ComparisonRunner Runner(string symbol, double historical, double[] implied, RunStatus status = RunStatus.OK)
        {
            using (var block = new MemoryStream())
            using (var writer = new BinaryWriter(block))
            {
                writer.Write(995326662);
                writer.Write(2);
                SerializationExtensions.WriteSymbolSelection(writer, new SymbolSelection { Symbol = symbol, DataFeed = "TV4Feed" }, 0, 0);
                writer.Write(double.NaN);
                writer.Write(historical);
                writer.Write((int)status);
                writer.Write(implied.Length);
                for (int i = 0; i < implied.Length; i++)
                {
                    writer.Write(i);
                    writer.Write(implied[i]);
                }
                writer.Write(false);
                writer.Flush();
                using (var framed = new MemoryStream())
                {
                    using (var frameWriter = new BinaryWriter(framed))
                        calneVo.LoadSave.Write(frameWriter, block);
                    using (var reader = new BinaryReader(new MemoryStream(framed.ToArray())))
                        return ComparisonRunner.Load(reader);
                }
            }
        }

        [Fact]
        public void SavedSetShowsEachUnderlyingAndItsHistoricalOverImpliedVolatility()
        {
            var set = new SnapshotCache();
            set.CacheEntries["BBB"] = Runner("BBB", 0.30, new[] { 0.20, 0.25, 0.30, 0.35, 0.40 });
            set.CacheEntries["AAA"] = Runner("AAA", 0.24, new[] { 0.16, 0.32, 0.48, 0.12, 0.30 });
            using (var form = new Form { Width = 1000, Height = 600 })
            {
                var view = new CtlHistoricalImpliedComparison { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                view.SetWorkspaceData(set.ToByteList());
                Application.DoEvents();

                List<GridRow> rows = Rows(view);
                Assert.Equal(new[] { "AAA", "BBB" }, rows.Select(r => (string)r.Cells[0].Value));
                // Historical volatility, the five implied volatilities, then historical over implied per horizon.
                Assert.Equal(0.24, (double)rows[0].Cells[3].Value, 6);
                Assert.Equal(0.32, (double)rows[0].Cells[5].Value, 6);
                Assert.Equal(0.75, (double)rows[0].Cells[10].Value, 6);
                Assert.Equal(1.2, (double)rows[1].Cells[10].Value, 6);

                Chart chart = FindChart(view);
                Series days30 = chart.Series.Cast<Series>().Single(s => Equals(s.Tag, ComparisonVolatilityPeriods.Days_30));
                Assert.Equal(new[] { "AAA", "BBB" }, days30.Points.Select(p => p.AxisLabel));
                Assert.Equal(0.75, days30.Points[0].YValues[0], 6);
                Assert.Equal(1.2, days30.Points[1].YValues[0], 6);
                Assert.False(chart.Titles[1].Visible);
            }
        }

        [Fact]
        public void WorkspaceDataRestoresTheSetInAnotherViewAndNamesItsFeeds()
        {
            var set = new SnapshotCache();
            set.CacheEntries["AAA"] = Runner("AAA", 0.24, new[] { 0.16, 0.32, 0.48, 0.12, 0.30 });
            using (var form = new Form())
            {
                var first = new CtlHistoricalImpliedComparison();
                var second = new CtlHistoricalImpliedComparison();
                form.Controls.Add(first);
                form.Controls.Add(second);
                form.Show();
                first.SetWorkspaceData(set.ToByteList());

                var feeds = new HashSet<string>();
                second.SetWorkspaceData(first.GetWorkspaceData(feeds));

                Assert.Equal(new[] { "TV4Feed" }, feeds);
                GridRow row = Rows(second).Single();
                Assert.Equal("AAA", row.Cells[0].Value);
                Assert.Equal(0.24, (double)row.Cells[3].Value, 6);
                Assert.Equal(0.48, (double)row.Cells[6].Value, 6);
                Assert.Equal(0.5, (double)row.Cells[11].Value, 6);
            }
        }

        [Fact]
        public void VolatilityAndRatioCellsShowPlainNumbers()
        {
            var set = new SnapshotCache();
            set.CacheEntries["AAA"] = Runner("AAA", 0.24, new[] { 0.16, 0.32, 0.48, 0.12, 0.30 });
            using (var form = new Form { Width = 1000, Height = 600 })
            {
                var view = new CtlHistoricalImpliedComparison { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                view.SetWorkspaceData(set.ToByteList());

                GridRow row = Rows(view).Single();
                // The historical volatility and the 30-day ratio, with no currency sign.
                Assert.Equal("0.240", row.Cells[3].FormattedValue);
                Assert.Equal("0.750", row.Cells[10].FormattedValue);
            }
        }

        [Fact]
        public void ARunnerSavedWhileRunningLoadsStopped()
        {
            ComparisonRunner runner = Runner("AAA", 0.24, new[] { 0.16, 0.32, 0.48, 0.12, 0.30 }, RunStatus.Running);
            Assert.Equal(RunStatus.Stopped, runner.GetRunStatus());
        }

        static List<GridRow> Rows(CtlHistoricalImpliedComparison view) =>
            ((SuperGridControl)typeof(CtlHistoricalImpliedComparison).GetField("superGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).PrimaryGrid.Rows.Cast<GridRow>().ToList();

        static Chart FindChart(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Chart chart) return chart;
                Chart inner = FindChart(c);
                if (inner != null) return inner;
            }
            return null;
        }
    }
}
