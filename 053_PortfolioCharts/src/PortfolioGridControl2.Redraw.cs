/*
 * Keeps a grid's rows in step with the portfolio's active and suspended strategies, and refreshes
 * their data and fonts. RebuildStrategyRows lists active strategies, then suspended ones, each
 * sorted by key. Rows already tagged with a matching pair are kept, every other row is removed,
 * and each unmatched pair becomes a new tagged row. INT_Redraw re-applies data to every tagged row
 * inside one grid update, and autosizes only when isInitialized is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using galdaLio;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2 : AbstractPartControl
    {
        protected override void INT_Redraw()
        {
            // The editing flag flips on every redraw rather than being set to a fixed value.
            isEditing = !isEditing;
            strategyGrid.BeginUpdate();
            try
            {
                // Rows without a SuspendedStrategyPair tag are skipped and left unchanged.
                foreach (GridElement element in strategyGrid.PrimaryGrid.Rows)
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                        continue;

                    SuspendedStrategyPair pair = row.Tag as SuspendedStrategyPair;
                    if (pair == null)
                        continue;


                    ApplyRowData(row, pair);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the finally block still closes the
                // update.
                Simulation.GetLogger('ò', 136).Error(ex);
            }
            finally
            {
                // Autosizing runs only while isInitialized is set, and the flag is then cleared,
                // so later redraws skip it.
                if (isInitialized)
                    INT_AutoSize();
                isInitialized = false;
                strategyGrid.EndUpdate();
            }
        }

        protected override void INT_AutoSize()
        {
            // The grid-level font is bound before each row's children apply their own fonts.
            BloombergRatesRow.BindFont(strategyGrid.PrimaryGrid, Font, 'ʌ', 712);
            foreach (GridElement element in strategyGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null) continue;
                foreach (GridElement child in row.Rows)
                {
                    // Children that are neither a ColumnCacheEntry nor an AlertGridPanel are left
                    // as they are.
                    ColumnCacheEntry entry = child as ColumnCacheEntry;
                    if (entry != null)
                    {
                        entry.ApplyFont();
                        continue;
                    }

                    AlertGridPanel alertPanel = child as AlertGridPanel;
                    if (alertPanel != null)
                        alertPanel.ApplyFont();
                }
            }
        }


        private void StopRefreshTimer(object state)
        {
            // Passing -1 for both due time and period stops further callbacks without disposing
            // the timer.
            if (refreshTimer != null)
                refreshTimer.Change(-1, -1);

            ImmediateAutoSize();
        }
        private void RebuildStrategyRows()
        {
            // With no data or no strategy map, the grid is emptied and suspended strategies are
            // ignored.
            if (portfolioData == null || portfolioData.Strategies == null)
            {
                ChartAreaPositioner.Refresh(strategyGrid.PrimaryGrid, 435, 409);
                strategyGrid.PrimaryGrid.Rows.Clear();
                return;
            }

            List<SuspendedStrategyPair> pendingPairs = new List<SuspendedStrategyPair>();

            foreach (KeyValuePair<string, StrategyContext> pItem in portfolioData.Strategies.OrderBy(i => i.Key))
            {
                pendingPairs.Add(new SuspendedStrategyPair(pItem.Key, pItem.Value, null));
            }

            if (portfolioData.SuspendedStrategies != null)
            {
                foreach (KeyValuePair<string, SuspendedStrategyData> pItem in portfolioData.SuspendedStrategies.OrderBy(i => i.Key))
                {
                    pendingPairs.Add(new SuspendedStrategyPair(pItem.Key, null, pItem.Value));
                }
            }

            var removedRow = new List<GridRow>();

            foreach (GridElement element in strategyGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (!(row is GridRow))
                    continue;

                SuspendedStrategyPair pair = row.Tag as SuspendedStrategyPair;
                if (pair == null)
                {
                    removedRow.Add(row);
                    continue;
                }

                // Matching uses SuspendedStrategyPair's equality, and each matched pair is dropped
                // from the list, leaving only pairs that need new rows. For example, with
                // strategies A and B, suspended C, and rows A and D, row D is removed and rows B
                // and C are added.
                if (!pendingPairs.Contains(pair))
                {
                    removedRow.Add(row);
                }
                else
                {
                    pendingPairs.Remove(pair);
                }
            }


            // Removals are collected first so that Rows is not changed while it is being
            // enumerated.
            foreach (GridRow row in removedRow)
            {
                ChartAreaPositioner.Refresh(row, 497, 475);
                strategyGrid.PrimaryGrid.Rows.Remove(row);
            }

            foreach (SuspendedStrategyPair pair in pendingPairs)
            {
                GridRow row = new GridRow();
                ctlStrategiesQuickAlerts.InitializeRow(row, strategyGrid.PrimaryGrid, 742, 646);
                row.Tag = pair;
                strategyGrid.PrimaryGrid.Rows.Add(row);
                ApplyRowData(row, pair);

                // Suspended pairs carry no context, so only rows for active strategies get these
                // two objects.
                if (pair.GetContext() != null)
                {
                    new ColumnCacheEntry(pair.GetContext(), row);
                    new AlertGridPanel(pair.GetContext(), row);
                }
            }
        }
    }
}
