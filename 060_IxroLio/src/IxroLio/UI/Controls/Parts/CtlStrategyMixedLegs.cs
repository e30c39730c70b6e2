/*
 * Keeps a grid of strategy legs in step with the strategy's ordered security list. Rows already
 * tagged with a listed security are kept, other rows are removed, and new rows are added for the
 * remaining securities. Then every row that holds a security is refreshed for an analysis date.
 * Helpers set a status label from the strategy's moneyness mode and the user's permissions, stop
 * the refresh timer and autosize, forward change notifications unless isReady is set, and set the
 * volatility of a matching option.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using App.OptionStrategyEditors;
using calneVo;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {
        /// <summary>
        /// Walks items depth first, adding every GridRow to rows and descending into the Rows of
        /// each GridContainer. An element that is both a row and a container is added first and
        /// then searched. It does nothing if either argument is null.
        /// </summary>
        private void CollectGridRows(GridItemsCollection items, ref List<GridRow> rows)
        {
            if (items == null)
            {
                return;
            }

            if (rows == null)
            {
                return;
            }

            foreach (GridElement gridElement in items)
            {
                GridRow gridRow = gridElement as GridRow;
                if (gridRow != null)
                {
                    rows.Add(gridRow);
                }

                GridContainer gridContainer = gridElement as GridContainer;
                if (gridContainer != null)
                {
                    CollectGridRows(gridContainer.Rows, ref rows);
                }
            }
        }

        private void RebuildGrid()
        {
            if (strategy == null)
            {
                return;
            }

            // Each security that already has a row is removed from lst during the scan, so the
            // entries left afterwards are the ones that need new rows.
            List<Security> lst = strategy.GetOrderedSecuritiesList();
            if (lst == null || lst.Count < 1)
            {
                grid.PrimaryGrid.Rows.Clear();
                return;
            }

            DateTime date = strategy.AnalysisDate;
            // MinValue, MaxValue or any date in 1970 counts as unset and falls back to today's
            // date. For example, an analysis date in 1970 becomes today at midnight.
            if (date == DateTime.MinValue || date == DateTime.MaxValue || date.Year == 1970)
            {
                date = DateTime.Now.Date;
            }

            // Rows to drop are gathered here and removed after the loop, so Rows is not changed
            // while it is being enumerated.
            List<GridRow> list = new List<GridRow>();
            foreach (GridElement gridElement in grid.PrimaryGrid.Rows)
            {
                GridRow gridRow = gridElement as GridRow;
                if (gridRow == null)
                {
                    continue;
                }

                Security security = gridRow.Tag as Security;
                if (security == null)
                {
                    list.Add(gridRow);
                    continue;
                }

                // If two rows carry the same security, the first removes it from lst. The second
                // then misses it and is dropped as stale.
                if (lst.Contains(security))
                {
                    lst.Remove(security);
                    continue;
                }

                list.Add(gridRow);
            }

            foreach (GridRow row in list)
            {
                grid.PrimaryGrid.Rows.Remove(row);
            }

            foreach (Security security in lst)
            {
                // The cells are built before the tag is set and the row is added, so UpdateGridRow
                // below finds a complete row.
                GridRow row2 = new GridRow();
                BrokerAccountsPanel.CreateGridRowCells(row2, grid.PrimaryGrid, 711, 656);
                row2.Tag = security;
                grid.PrimaryGrid.Rows.Add(row2);
            }

            // Every row with a Security tag is refreshed, both the kept rows and the new ones, so
            // existing rows pick up the current date.
            foreach (GridElement gridElement2 in grid.PrimaryGrid.Rows)
            {
                GridRow row3 = gridElement2 as GridRow;
                if (row3 == null)
                {
                    continue;
                }

                Security security2 = row3.Tag as Security;
                if (security2 == null)
                {
                    continue;
                }

                UpdateGridRow(row3, security2, date);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void UpdateGridRow(GridRow row, Security sec, DateTime date)
        {
            Security.UpdateGridRow(row, sec, date, FindForm());
        }

        /// <summary>
        /// The parameter matches a timer callback. Change(-1, -1) stops further ticks before the
        /// grid is autosized.
        /// </summary>
        private void StopRefreshTimer(object state)
        {
            if (refreshTimer != null)
            {
                refreshTimer.Change(-1, -1);
            }

            ImmediateAutoSize();
        }

        private void UpdateStatusText()
        {
            if (strategy == null)
            {
                return;
            }

            if (strategy.Settings == null)
            {
                return;
            }

            // This default stays in place when the mode matches no case, and when ATM or ITM has
            // no MainUnderlying.
            string text = IxroLio.UI.Resources.ctlStrategyMixedLegs.ႷႤႤ();
            switch (strategy.Settings.MoneynessMode)
            {
                case StrategyMoneynessMode.ATM:
                    if (strategy.MainUnderlying != null)
                    {
                        text = IxroLio.UI.Resources.ctlStrategyMixedLegs.ႷႨႰ() + strategy.MainUnderlying.Name;
                    }

                    break;
                case StrategyMoneynessMode.ITM:
                    if (strategy.MainUnderlying != null)
                    {
                        text = IxroLio.UI.Resources.ctlStrategyMixedLegs.ႷႨႠ() + strategy.MainUnderlying.Name;
                    }

                    break;
                case StrategyMoneynessMode.OTM:
                    // OTM names the main security when there is one; otherwise it falls back to
                    // the same text that Mixed shows without permission.
                    if (strategy.MainSecurity != null)
                    {
                        text = IxroLio.UI.Resources.ctlStrategyMixedLegs.ႷႨႨ() + strategy.MainSecurity.Name;
                    }
                    else
                    {
                        text = IxroLio.UI.Resources.ctlStrategyMixedLegs.ႷႨႤ();
                    }

                    break;
                case StrategyMoneynessMode.Mixed:
                    text = UserRights.HasPermission(UserPermissions.MixedStrategies)
                        ? IxroLio.UI.Resources.ctlStrategyMixedLegs.ႷႨႣ()
                        : IxroLio.UI.Resources.ctlStrategyMixedLegs.ႷႨႤ();
                    break;
            }

            statusLabel.Text = text;
        }

        private void RaiseChangedEvent(object sender, EventArgs e)
        {
            // No notification is raised while isReady is true. The handler is copied to a local
            // first, so an unsubscribe between the null check and the call cannot leave it null.
            if (isReady)
            {
                return;
            }

            EventHandler handler = Changed;
            if (handler == null)
            {
                return;
            }

            handler(this, EventArgs.Empty);
        }

        private void ApplyOptionVolatility(string symbol, OptionSeries series, double strike, DateTime expiry, string root, double volatility)
        {
            if (strategy == null)
            {
                return;
            }

            // A null or non-Option result leaves every volatility unchanged.
            Security result = OptionEditorControl.FindOptionOrNull(strategy, symbol, root, series, strike, expiry, 659, 'ʱ');
            if (!(result is Option))
            {
                return;
            }

            ((Option) result).Volatility = volatility;
        }
    }
}
