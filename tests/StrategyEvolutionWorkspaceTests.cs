using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using galdaLio.Strategies;
using IxroLio.StrategyEvolution;
using Xunit;

namespace Tests.StrategyEvolutionWorkspace
{
    /// <summary>
    /// 058: the strategy evolution workspace (the view frmStrategyEvolution hosts) groups a strategy's snapshots into one
    /// tab per period and shows each in an evolution segment.
    /// </summary>
    public class StrategyWorkspaceTests
    {
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Pump(Func<bool> done)
        {
            for (var until = DateTime.Now.AddSeconds(5); !done() && DateTime.Now < until; Thread.Sleep(10))
                Application.DoEvents();
        }

        [Fact]
        public void TheWorkspaceShowsOneTabPerDayAndRegroupsByHourAndByWeekEndingFriday()
        {
            var strategy = new StrategyContext();
            // Monday 9:10 and 15:00, Thursday 11:00 and Friday 11:00 of one week.
            foreach (var time in new[] { new DateTime(2025, 3, 3, 9, 10, 0), new DateTime(2025, 3, 3, 15, 0, 0), new DateTime(2025, 3, 6, 11, 0, 0), new DateTime(2025, 3, 7, 11, 0, 0) })
                strategy.Snapshots.Add(time, new StrategyContextSnapshot(strategy));

            using (var form = new Form { Width = 900, Height = 600 })
            {
                var type = typeof(frmStrategyEvolution).Assembly.GetType("StrategyWorkspace.StrategyWorkspaceControl");
                var workspace = (Control)Activator.CreateInstance(type);
                workspace.Dock = DockStyle.Fill;
                form.Controls.Add(workspace);
                form.Show();
                var bar = (Bar)Field(workspace, "snapshotsBar");
                var buckets = (IDictionary)Field(Field(workspace, "controlSet"), "Ⴄ");

                // By days (the default): three tabs, each holding a segment with its bucket's snapshot.
                type.GetProperty("Strategy").SetValue(workspace, strategy);
                Assert.Equal(3, bar.Items.Count);
                var segments = bar.Items.Cast<DockContainerItem>().Select(i => i.Control.Controls[0]).OfType<ctlStrategyEvolutionSegment>().ToList();
                Assert.Equal(3, segments.Count);
                Assert.Same(strategy.Snapshots[new DateTime(2025, 3, 7, 11, 0, 0)], segments[0].Snapshot);

                // By hours the two Monday snapshots fall in two buckets; the change is posted to the control's window.
                type.GetProperty("Periodicity").SetValue(workspace, new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 1));
                Pump(() => bar.Items.Count == 4);
                Assert.Equal(4, bar.Items.Count);

                // Weeks end on the Friday: the whole week is one bucket, keyed by that Friday.
                type.GetProperty("Periodicity").SetValue(workspace, new DataFeed.PeriodicityPair(DataFeed.Periodicity.Weekly, 1));
                Pump(() => bar.Items.Count == 1);
                Assert.Single(bar.Items.Cast<BaseItem>());
                Assert.Equal(new DateTime(2025, 3, 7), buckets.Keys.Cast<DateTime>().Single());
            }
        }
    }
}
