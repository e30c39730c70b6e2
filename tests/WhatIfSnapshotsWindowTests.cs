using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;
using galdaLio.WhatIf;
using IxroLio.Chain.Controls;
using IxroLio.Chain.WhatIfSnapshots;
using Xunit;

namespace Tests.WhatIfSnapshotsWindow
{
    // Job 21 of 047: the what-if snapshots window (033's OnShowWhatIfSnapshotsClick opens it with
    // FrmWhatIfPlanSnapshots.ShowWindowForStrategy) lists the plan items kept in the strategy's what-if plan.
    public class WhatIfSnapshotsWindowTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // A snapshot of a call leg, as a plan item with its creation time, notes, conditions and one element.
        private static WhatIfPlanItem TakeSnapshot(StrategyContext strategy, DateTime taken)
        {
            var item = new WhatIfPlanItem { CreationDateTime = taken, Notes = "roll up" };
            item.Conditions.UnderlyingPrice = 101.5;
            item.Conditions.VolatilityChange = 2;
            item.Conditions.AnalysisDate = taken.Date.AddDays(7);
            item.Elements.Add(new WhatIfPlanElement { SecurityName = "XYZ C100", Quantity = 2, AveragePrice = 4.5, Delta = 0.55 });
            strategy.WhatIfPlan.Items.Add(item);
            return item;
        }

        private static beeSuperGrid GridOf(FrmWhatIfPlanSnapshots form, out ctlWhatIfPlanner planner)
        {
            planner = form.Controls.OfType<ctlWhatIfPlanner>().Single();
            return (beeSuperGrid)typeof(ctlWhatIfPlanner).GetField("gridWhatIf", Any).GetValue(planner);
        }

        // The cell of a row under the column whose tag holds the plan grid's column id of this name.
        private static object Cell(GridRow row, string column)
        {
            return row.Cells.Cast<GridCell>()
                .Single(c => c.GridColumn.Tag is GenericColumnTag t && t.columnID != null && t.columnID.ToString() == column).Value;
        }

        [Fact]
        public void WindowListsTheStrategysSnapshotWithItsTimeNotesAndLegs()
        {
            var strategy = new StrategyContext();
            var taken = new DateTime(2026, 12, 1, 10, 30, 0);
            WhatIfPlanItem item = TakeSnapshot(strategy, taken);
            FrmWhatIfPlanSnapshots form = FrmWhatIfPlanSnapshots.ShowWindowForStrategy(strategy);
            try
            {
                beeSuperGrid grid = GridOf(form, out ctlWhatIfPlanner planner);
                Assert.Same(strategy, form.Strategy);
                // Setting the strategy only marks a full redraw; the next redraw pass draws it.
                planner.FastRedraw();

                GridRow row = grid.PrimaryGrid.Rows.Cast<GridRow>().Single();
                Assert.Same(item, row.Tag);
                Assert.Equal(taken.ToString(), Cell(row, "Description"));
                Assert.Equal("roll up", Cell(row, "Notes"));

                // The item's legs hang beneath its row in a plan grid (WhatIfPlanGrid), one row per element.
                GridPanel legs = row.Rows.OfType<GridPanel>().Single();
                GridRow leg = legs.Rows.Cast<GridRow>().Single();
                Assert.Equal("XYZ C100", Cell(leg, "Description"));
                Assert.Equal(2d, Cell(leg, "Quantity"));
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        // Answers the next task dialog that opens with its first choice (100, the one the planner acts on).
        private static Timer AnswerFirstChoice()
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                frmTaskDialog dialog = Application.OpenForms.OfType<frmTaskDialog>().FirstOrDefault(f => f.Visible);
                if (dialog == null)
                    return;
                timer.Stop();
                var choices = (List<LabelX>)typeof(frmTaskDialog).GetField("btnList", Any).GetValue(dialog);
                typeof(Control).GetMethod("OnClick", Any).Invoke(choices.Single(c => (int)c.Tag == 100), new object[] { EventArgs.Empty });
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void RemoveTakesOutTheRightClickedSnapshotOnceConfirmed()
        {
            // The program's start does this on its UI thread; dialogs asked from another thread go through the main form.
            beeDialogs.Initialize();
            var strategy = new StrategyContext();
            WhatIfPlanItem kept = TakeSnapshot(strategy, new DateTime(2026, 12, 1, 10, 30, 0));
            WhatIfPlanItem removed = TakeSnapshot(strategy, new DateTime(2026, 12, 2, 11, 0, 0));
            FrmWhatIfPlanSnapshots form = FrmWhatIfPlanSnapshots.ShowWindowForStrategy(strategy);
            try
            {
                beeSuperGrid grid = GridOf(form, out ctlWhatIfPlanner planner);
                planner.FastRedraw();
                GridRow row = grid.PrimaryGrid.Rows.Cast<GridRow>().Single(r => r.Tag == removed);

                // The grid reports a right button release on a cell of the second snapshot's row.
                var cellMouseUp = (EventHandler<GridCellMouseEventArgs>)typeof(SuperGridControl).GetField("CellMouseUp", Any).GetValue(grid);
                cellMouseUp(grid, new GridCellMouseEventArgs { GridCell = row.Cells[0], Button = MouseButtons.Right });
                using (AnswerFirstChoice())
                    ((ToolStripMenuItem)typeof(ctlWhatIfPlanner).GetField("mnuRemove", Any).GetValue(planner)).PerformClick();

                Assert.Equal(new[] { kept }, strategy.WhatIfPlan.Items);
                Assert.Equal(new object[] { kept }, grid.PrimaryGrid.Rows.Cast<GridRow>().Select(r => r.Tag));
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void OneWindowPerStrategyUntilItIsClosed()
        {
            var strategy = new StrategyContext();
            FrmWhatIfPlanSnapshots first = FrmWhatIfPlanSnapshots.ShowWindowForStrategy(strategy);
            FrmWhatIfPlanSnapshots other = FrmWhatIfPlanSnapshots.ShowWindowForStrategy(new StrategyContext());
            try
            {
                Assert.Same(first, FrmWhatIfPlanSnapshots.ShowWindowForStrategy(strategy));
                Assert.NotSame(first, other);

                FrmWhatIfPlanSnapshots.CloseByStrategy(strategy);
                Assert.False(first.Visible);
                Assert.True(other.Visible);
                FrmWhatIfPlanSnapshots again = FrmWhatIfPlanSnapshots.ShowWindowForStrategy(strategy);
                Assert.NotSame(first, again);
                again.Close();
            }
            finally
            {
                other.Close();
                first.Dispose();
                other.Dispose();
            }
        }
    }
}
