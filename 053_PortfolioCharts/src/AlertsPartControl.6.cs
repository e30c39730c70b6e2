/*
 * Keeps the grid's top-level rows in step with the portfolio: active strategies, then suspended
 * ones, each sorted by strategy text, become SuspendedStrategy entries. Rows whose Tag matches an
 * entry are kept. Rows with no match are dropped, and entries with no row get a new row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using galdaLio;
using IxroLio.UI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace PortfolioCharts
{
    internal sealed partial class AlertsPartControl : AbstractPartControl
    {
        void RebuildGridRows()
        {
            // A missing portfolio or strategy map leaves nothing to show, so every row is cleared,
            // including rows whose Tag is not a SuspendedStrategy.
            if (portfolio == null)
            {
                superGrid.PrimaryGrid.Rows.Clear();
                return;
            }
            if (portfolio.Strategies == null)
            {
                superGrid.PrimaryGrid.Rows.Clear();
                return;
            }

            // Active entries carry the strategy value in the second argument and null in the
            // third; suspended entries are the reverse.
            List<SuspendedStrategy> strategyInfos = new List<SuspendedStrategy>();

            foreach (var i in portfolio.Strategies.OrderBy(x => x.Value.Strategy.ToString()))
            {
                strategyInfos.Add(new SuspendedStrategy(i.Key, i.Value, null));
            }

            if (portfolio.SuspendedStrategies != null)
            {
                foreach (var i in portfolio.SuspendedStrategies.OrderBy(x => x.Value.Strategy.ToString()))
                {
                    strategyInfos.Add(new SuspendedStrategy(i.Key, null, i.Value));
                }
            }

            List<GridRow> tmpRows = new List<GridRow>();

            foreach (var i in superGrid.PrimaryGrid.Rows)
            {
                var row = i as GridRow;
                if (row == null) continue;

                var strategyRowInfo = row.Tag as SuspendedStrategy;
                if (strategyRowInfo == null) continue;

                // Matching relies on SuspendedStrategy's equality; a matched entry is removed so
                // only entries without a row remain afterwards.
                if (strategyInfos.Contains(strategyRowInfo))
                {
                    // 避免重复增加
                    strategyInfos.Remove(strategyRowInfo);
                }
                else
                {
                    // Stale rows are only collected here, and are removed after the enumeration of
                    // Rows ends.
                    tmpRows.Add(row);
                }
            }

            foreach (var i in tmpRows)
            {
                i.Rows.Clear();
                superGrid.PrimaryGrid.Rows.Remove(i);
            }

            // New rows are appended after the kept ones, so the sort order holds only among rows
            // added in this pass.
            foreach (var i in strategyInfos)
            {
                var r = new GridRow();
                r.Tag = i;
                superGrid.PrimaryGrid.Rows.Add(r);

                ApplyRowData(r, i);

                // Rows whose entry has no context get no cell element or alert panel.
                if (i.Context() != null)
                {
                    new CellElement(i.Context(), r);
                    new AlertGridPanel(i.Context(), r);
                }
            }
        }
    }
}
