/*
 * Keeps the primary grid's rows in step with the portfolio's active and suspended strategies. It
 * builds a list of pairs, with active strategies first in one sort order and then suspended ones
 * in another. It then walks the existing rows: a row whose tag matches a pending pair is kept and
 * that pair is dropped, while any other row is reset and removed. Each pair still pending gets a
 * new tagged row with its properties applied, plus panels when it has a context.
 */
namespace PortfolioCharts {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevComponents.DotNetBar.SuperGrid;
    using IxroLio.UI;

    internal sealed partial class GridPartControl : AbstractPartControl {

        private void RefreshGrid()
        {
            // With no portfolio or no strategies, the grid is reset and emptied instead of synced.
            if ((this.controls.Portfolio == null) || (this.controls.Portfolio.Strategies == null))
            {
                CurrencyRateControl.ResetSuperGrid<GridContainer>(this.controls.SuperGrid.PrimaryGrid, '\u0199', '\u0196');
                this.controls.SuperGrid.PrimaryGrid.Rows.Clear();
                return;
            }

            var pairs = new List<SuspendedContextPair>();
            foreach (var strategy in this.controls.Portfolio.Strategies.OrderBy(FilterPredicates.Instance.FormatStrategy))
            {
                pairs.Add(new SuspendedContextPair(strategy.Key, strategy.Value, null));
            }

            if (this.controls.Portfolio.SuspendedStrategies != null)
            {
                foreach (var suspended in this.controls.Portfolio.SuspendedStrategies.OrderBy(FilterPredicates.Instance.GetSuspendedKey))
                {
                    pairs.Add(new SuspendedContextPair(suspended.Key, null, suspended.Value));
                }
            }

            // Rows are only collected here and removed after the loop, so the Rows collection is
            // not changed while it is being enumerated.
            var rowsToRemove = new List<GridRow>();
            foreach (GridElement element in this.controls.SuperGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                {
                    continue;
                }

                SuspendedContextPair pair = row.Tag as SuspendedContextPair;
                // Contains and Remove rely on whatever equality SuspendedContextPair defines, so a
                // matched row is reused rather than added again.
                if (pair != null && pairs.Contains(pair))
                {
                    pairs.Remove(pair);
                }
                else
                {
                    rowsToRemove.Add(row);
                }
            }

            foreach (GridRow row in rowsToRemove)
            {
                CurrencyRateControl.ResetSuperGrid<GridContainer>(row, '(', '\'');
                this.controls.SuperGrid.PrimaryGrid.Rows.Remove(row);
            }

            foreach (SuspendedContextPair pair in pairs)
            {
                if (pair == null)
                {
                    continue;
                }

                GridRow row = new GridRow();
                PortfolioChartControl2.BuildGridRowCells<GridPanel, GridRow>(row, this.controls.SuperGrid.PrimaryGrid, 605, '\u0219');
                // This tag is what the matching step compares against on the next refresh.
                row.Tag = pair;
                this.controls.SuperGrid.PrimaryGrid.Rows.Add(row);
                this.ApplyPropertiesToRow(row, pair);
                if (pair.GetContext() != null)
                {
                    new ColumnGridPanel(pair.GetContext(), row);
                    new AlertGridPanel(pair.GetContext(), row);
                }
            }
        }
    }
}
