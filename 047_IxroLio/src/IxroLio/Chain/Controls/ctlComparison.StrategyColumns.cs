/*
 * Keeps the strategy grid's columns and the current strategy's StrategyViewColumns list in step,
 * in both directions. SetDefaultColumns fills the list with a fixed set of properties and then
 * calls DisplayStrategyColumns, which shows and orders the grid columns to match the list.
 * SyncColumnsFromGrid does the reverse: it rebuilds the list from the grid's visible columns and
 * raises the strategy's columns-changed event. A right-click on a tagged cell stores that row's
 * strategy in m_rightClickStrategy and opens the grid's context menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using galdaLio.Strategies;

namespace IxroLio.Chain.Controls
{
    public partial class ctlComparison : AbstractPartControl
    {
        /// <summary>
        /// Acts only on a right-click over a cell whose row Tag is a StrategyContext and whose
        /// column Tag is a GenericColumnTag; any other click or cell returns without showing the
        /// menu.
        /// </summary>
        private void OnGridCellMouseDown(object c, GridCellMouseEventArgs e)
        {
            // The finally block runs PopDebug even on the early returns, so it always pairs with
            // the PushDebug below.
            try
            {
                PushDebug("((@ႬႥ).ႬႢ).ႳႤႣ(c, e)");
                if (e.Button == MouseButtons.Right)
                {
                    if (e.GridCell != null && e.GridCell.GridColumn != null && e.GridCell.GridRow != null)
                    {
                        var rowStrategy = e.GridCell.GridRow.Tag as StrategyContext;
                        if (rowStrategy == null)
                            return;

                        var tag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
                        if (tag == null)
                            return;

                        // The detach item is hidden before the menu opens.
                        mnuDetachChain.Visible = false;
                        // The strategy is stored before the menu is shown, so menu handlers can
                        // read m_rightClickStrategy.
                        m_rightClickStrategy = rowStrategy;

                        cxtMenuStrategiesGrid.Show(Cursor.Position);
                    }
                }
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// The base class does nothing for this menu item; derived controls may override it.
        /// </summary>
        protected virtual void MnuMoveToRealizedEquity_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Does nothing when strategy is null.
        /// </summary>
        protected void SetDefaultColumns()
        {
            try
            {
                PushDebug("(@ႬႤ).SetDefaultColumns()");
                if (strategy != null)
                {
                    // A missing list is created, and an existing one is cleared and refilled
                    // rather than replaced.
                    if (strategy.StrategyViewColumns == null)
                    {
                        strategy.StrategyViewColumns = new List<StrategyContext.Properties>();
                    }
                    else
                    {
                        strategy.StrategyViewColumns.Clear();
                    }

                    // These sixteen properties, in this order, become the default column order.
                    strategy.StrategyViewColumns.Add(StrategyContext.Properties.MonteCarloStrategyPL);
                    strategy.StrategyViewColumns.Add(StrategyContext.Properties.TheoreticalStrategyPL);
                    strategy.StrategyViewColumns.Add(StrategyContext.Properties.MontecarloMaxRisk);
                    strategy.StrategyViewColumns.Add(StrategyContext.Properties.MontecarloMaxProfit);
                    strategy.StrategyViewColumns.Add(StrategyContext.Properties.MaxRisk);
                    strategy.StrategyViewColumns.Add(StrategyContext.Properties.MaxProfit);
                    strategy.StrategyViewColumns.Add(StrategyContext.Properties.ExpectedProfit);
                    strategy.StrategyViewColumns.Add(StrategyContext.Properties.ProfitableUnderlyingMovement);
                    strategy.StrategyViewColumns.Add(StrategyContext.Properties.ProfitableUnderlyingMovementPercent);
                    strategy.StrategyViewColumns.Add(StrategyContext.Properties.Delta);
                    strategy.StrategyViewColumns.Add(StrategyContext.Properties.Gamma);
                    strategy.StrategyViewColumns.Add(StrategyContext.Properties.Theta);
                    strategy.StrategyViewColumns.Add(StrategyContext.Properties.Vega);
                    strategy.StrategyViewColumns.Add(StrategyContext.Properties.Rho);
                    strategy.StrategyViewColumns.Add(StrategyContext.Properties.StrategyMargin);
                    strategy.StrategyViewColumns.Add(StrategyContext.Properties.StrategyCost);

                    DisplayStrategyColumns();
                }
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Leaves the grid unchanged when there is no strategy or its list is null or empty.
        /// </summary>
        protected void DisplayStrategyColumns()
        {
            try
            {
                PushDebug("(@ႬႤ).DisplayStrategyColumns()");
                if (strategy != null && strategy.StrategyViewColumns != null && strategy.StrategyViewColumns.Count >= 1)
                {
                    // Every column is hidden first, so only columns named in the list end up
                    // visible.
                    foreach (GridColumn gridElement in grdStrategies.PrimaryGrid.Columns)
                    {
                        gridElement.Visible = false;
                    }

                    var c = 0;
                    foreach (StrategyContext.Properties columnId in strategy.StrategyViewColumns)
                    {
                        // Matches a column when its GenericColumnTag columnID equals the
                        // property's integer value; columns without that tag never match.
                        GridColumn gridElement =
                            grdStrategies.PrimaryGrid.Columns.Cast<GridColumn>().Where(
                                gridColumn => gridColumn.Tag is beeUI.GenericColumnTag &&
                                              Equals((gridColumn.Tag as beeUI.GenericColumnTag).columnID, (int) columnId))
                                .FirstOrDefault();
                        // Properties with no matching column are skipped without using an index,
                        // so the visible columns get display indices 0, 1, 2 and so on with no
                        // gaps; for example, with the list [Delta, Gamma] and only a Delta column
                        // present, Delta gets index 0.
                        if (gridElement != null)
                        {
                            gridElement.Visible = true;
                            gridElement.DisplayIndex = c++;
                        }
                    }

                    // Move the remaining (hidden) columns after the visible ones
                    foreach (GridColumn gridColumn in grdStrategies.PrimaryGrid.Columns)
                    {
                        if (!gridColumn.Visible)
                            gridColumn.DisplayIndex = c++;
                    }

                    // Column widths are recalculated once the visibility and order are final.
                    beeUI.GridStyle.AutoSizeColumns(grdStrategies.PrimaryGrid, this.Font);
                }
            }
            finally
            {
                PopDebug();
            }
        }

        /// <summary>
        /// Returns without change when there is no strategy or its column list is null.
        /// </summary>
        private void SyncColumnsFromGrid(object c, GridColumnEventArgs e)
        {
            if (strategy == null) return;
            if (strategy.StrategyViewColumns == null) return;

            // Keying by DisplayIndex in a SortedDictionary orders the rebuilt list by on-screen
            // position, not by column collection order; two visible columns with the same
            // DisplayIndex would make Add throw.
            var columns = new SortedDictionary<int, StrategyContext.Properties>();
            foreach (GridColumn gridColumn in grdStrategies.PrimaryGrid.Columns)
            {
                if (gridColumn.Visible)
                {
                    var t = gridColumn.Tag as beeUI.GenericColumnTag;
                    // Visible columns without a GenericColumnTag are left out of the list.
                    if (!(t is beeUI.GenericColumnTag))
                        continue;

                    var columnId = (StrategyContext.Properties) t.columnID;

                    columns.Add(gridColumn.DisplayIndex, columnId);
                }
            }

            // Hidden columns are dropped from the list.
            strategy.StrategyViewColumns.Clear();
            foreach (var column in columns)
            {
                strategy.StrategyViewColumns.Add(column.Value);
            }

            // Listeners are notified only after the list has been rebuilt.
            strategy.FireOnPropertiesColumnsChanged(this);
        }
    }
}
