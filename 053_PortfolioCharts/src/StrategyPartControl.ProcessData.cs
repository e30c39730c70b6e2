/*
 * Reconciles the result grid's rows with the portfolio's active and suspended strategies, one row
 * per strategy pair. Existing rows whose tagged pair is still present are kept, other rows are
 * removed, and rows are added only for pairs that have no row yet. For example, if the grid shows
 * A and B and the portfolio now holds B and C, A's row is removed, B's stays, and a row for C is
 * appended.
 */
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using System.Collections.Generic;
using System.Linq;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        #region Routines

        private void ProcessData()
        {
            // With no portfolio or no strategy map, every row is cleared and dropped.
            if (this.gridHost.Portfolio == null || this.gridHost.Portfolio.Strategies == null)
            {
                SimulationOptions.ClearGridRows(this.gridHost.ResultGrid.PrimaryGrid);
                this.gridHost.ResultGrid.PrimaryGrid.Rows.Clear();
                return;
            }

            var strategyPairs = new List<SuspendedStrategyPair>();

            // Active strategies come first, sorted by key, with a null suspended part; suspended
            // ones follow, also sorted.
            foreach (var item in this.gridHost.Portfolio.Strategies.OrderBy(pair => pair.Key))
                strategyPairs.Add(new SuspendedStrategyPair(item.Key, item.Value, null));

            if (this.gridHost.Portfolio.SuspendedStrategies != null)
                foreach (var item in this.gridHost.Portfolio.SuspendedStrategies.OrderBy(pair => pair.Key))
                    strategyPairs.Add(new SuspendedStrategyPair(item.Key, null, item.Value));

            var gridRows = new List<GridRow>();

            foreach (var item in this.gridHost.ResultGrid.PrimaryGrid.Rows)
                if (item is GridRow strategyRow)
                {
                    var strategyPair = strategyRow.Tag as SuspendedStrategyPair;

                    if (strategyPair == null)
                        gridRows.Add(strategyRow);
                    else
                    {
                        // Matching uses the pair type's equality; removing a match leaves
                        // strategyPairs holding only pairs that still need a new row.
                        if (strategyPairs.Contains(strategyPair))
                            strategyPairs.Remove(strategyPair);
                        else
                            gridRows.Add(strategyRow);
                    }
                }

            // Rows are removed after the scan so the collection is not changed while it is being
            // enumerated.
            foreach (var gridRow in gridRows)
            {
                SimulationOptions.ClearGridRows(gridRow);
                this.gridHost.ResultGrid.PrimaryGrid.Rows.Remove(gridRow);
            }

            foreach (var item in strategyPairs)
            {
                var row = new GridRow();
                IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.InitializeRow(row, this.gridHost.ResultGrid.PrimaryGrid);
                row.Tag = item;

                this.gridHost.ResultGrid.PrimaryGrid.Rows.Add(row);
                PopulateRow(row, item);

                // Only pairs with a context get the binder and workflow panel attached to their
                // row.
                if (item.GetContext() != null)
                {
                    _ = new ActiveStrategyBinder(item.GetContext(), row);
                    _ = new WorkflowGridPanel(item.GetContext(), row);
                }
            }

            return;
        }

        #endregion Routines
    }
}
