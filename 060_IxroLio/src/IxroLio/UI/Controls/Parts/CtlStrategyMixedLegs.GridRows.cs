/*
 * Keeps a strategy's legs grid, title button and option inputs in step with the current strategy.
 * RebuildGridRows reconciles the grid's top-level rows with the strategy's ordered securities and
 * then refreshes every row for one valuation date. UpdateTitle picks the caption from the
 * strategy's moneyness mode. The option setters find an option through the strategy and write
 * volatility or prices into it. Every entry point returns early when no strategy is set.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar;

using galdaLio;
using galdaLio.Strategies;
using beeUI;

using IxroLio.UI.Controls;
using IxroLio.UI.Forms.Chain;
using IxroLio.UI.Forms.Securities;
using IxroLio.UI.Forms.Security_Editors;

using DataFeed;
#endregion


namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {
        #region Calling parent's event funtions

        /// <summary>
        /// Sizes only the columns listed in columnIndexes, measured with this control's font.
        /// </summary>
        protected override void INT_AutoSize()
        {
            beeUI.GridStyle.AutoSizeColumns(grid.PrimaryGrid, this.Font, columnIndexes);
        }


        #endregion

        #region Collect Grid rows
        /// <summary>
        /// Walks the items depth-first and appends every GridRow found at any nesting level to
        /// rows, parents before their children. It stops silently if either argument is null.
        /// </summary>
        private void CollectGridRows(GridItemsCollection gic, ref List<GridRow> rows)
        {
            if (gic == null || rows == null) return;

            foreach (GridElement ge in gic)
            {
                GridContainer gc = ge as GridContainer;

                if (ge is GridRow) rows.Add(ge as GridRow);

                // A row that is also a container is first added and then searched for nested rows.
                if (gc != null) CollectGridRows(gc.Rows, ref rows);
            }
        }

        #endregion

        #region Update display

        /// <summary>
        /// update the strategy – grid rows for each of the securities in Strategy Securities
        /// </summary>
        private void RebuildGridRows()
        {
            if (strategy == null)
                return;

            // Get list of securities of the combination: inital list for checking what securities to remove from grid...
            List<Security> securitiesInGrid = strategy.GetOrderedSecuritiesList();
            // A null or empty list empties the grid outright, so no stale rows remain.
            if (securitiesInGrid == null)
            {
                grid.PrimaryGrid.Rows.Clear();
                return;
            }

            int n = securitiesInGrid.Count;
            if (n < 1)
            {
                grid.PrimaryGrid.Rows.Clear();
                return;
            }

            // Get evaluation date, or the current time if not set
            DateTime targetDate = strategy.AnalysisDate;
            // MinValue, MaxValue or any date in 1970 counts as unset, and the current time is used
            // instead.
            if (targetDate == DateTime.MinValue)
                targetDate = DateTime.Now;
            else if (targetDate == DateTime.MaxValue)
                targetDate = DateTime.Now;
            else if (targetDate.Year == 1970)
                targetDate = DateTime.Now;

            // Get rows to remove
            List<GridRow> rowsToRemove = new List<GridRow>();
            // Only top-level rows are checked. Each matched security is taken out of
            // securitiesInGrid, so afterwards the list holds only securities that still need a
            // row. For example, with the list [A, B, C] and rows tagged A and D, the D row is
            // removed, A is kept, and rows are added for B and C.
            foreach (GridElement el in grid.PrimaryGrid.Rows)
            {
                GridRow grRow = el as GridRow;
                if (grRow == null) continue;

                Security sec = grRow.Tag as Security;

                // Rows are gathered first and removed after the loop, because removing from the
                // collection while enumerating it would break the enumeration.
                if (sec == null || !securitiesInGrid.Contains(sec))
                    rowsToRemove.Add(grRow);
                else
                    securitiesInGrid.Remove(sec);
            }

            // Remove rows
            foreach (GridRow gr in rowsToRemove)
                grid.PrimaryGrid.Rows.Remove(gr);

            // Add remaining securities
            foreach (Security sec in securitiesInGrid)
            {
                // Each new row gets one empty cell per column so that UpdateSecurityRow can fill
                // every column. New rows go after the kept rows, so kept rows stay where they
                // were.
                GridRow row = new GridRow();
                foreach (GridColumn column in grid.PrimaryGrid.Columns)
                    row.Cells.Add(new GridCell());
                row.Tag = sec;

                grid.PrimaryGrid.Rows.Add(row);
            }

            // Refresh all rows for the valuation date
            foreach (GridElement el in grid.PrimaryGrid.Rows)
            {
                GridRow row = el as GridRow;
                if (row == null) continue;

                Security sec = row.Tag as Security;
                if (sec == null) continue;

                // Every remaining row is refreshed, not just the new ones, because targetDate may
                // have changed.
                UpdateSecurityRow(row, sec, targetDate);
            }
        }

        private void UpdateSecurityRow(GridRow row, Security sec, DateTime targetDate)
        {
            Security.UpdateGridRow(row, sec, targetDate, this.Font);
        }

        /// <summary>
        /// Stops the chart's refresh timer when it exists by setting both its due time and its
        /// period to infinite, then runs the immediate auto-size.
        /// </summary>
        private void RestartGreeksTimer(object state)
        {
            if (greeksChart.RefreshTimer != null)
                greeksChart.RefreshTimer.Change(Timeout.Infinite, Timeout.Infinite);

            ImmediateAutoSize();
        }
        #endregion

        #region Update title (internal)
        /// <summary>
        /// Refreshes the title according to the moneyness mode of the strategy
        /// </summary>
        private void UpdateTitle()
        {
            if (strategy == null)
                return;

            if (strategy.Settings == null)
                return;

            // reset
            string title = IxroLio.UI.Resources.ctlStrategyMixedLegs.TitleDefault();

            // Any mode not listed, or a mode whose security is missing, leaves the default title.
            StrategyMoneynessMode smde = strategy.Settings.MoneynessMode;
            // The cases name this version's modes: FUTURE is the reference future's mode; that the forward is the
            // underlying with dividends, the spot the one without, and the futures value put/call parity is a guess.
            switch (smde)
            {
                case StrategyMoneynessMode.UNDERLYING_WITH_DIVIDENDS:
                    if (strategy.MainUnderlying != null)
                        title = IxroLio.UI.Resources.ctlStrategyMixedLegs.TitleForwardPrefix() + strategy.MainUnderlying.Name;
                    break;
                case StrategyMoneynessMode.UNDERLYING_NO_DIVIDENDS:
                    if (strategy.MainUnderlying != null)
                        title = IxroLio.UI.Resources.ctlStrategyMixedLegs.TitleSpotPrefix() + strategy.MainUnderlying.Name;
                    break;
                case StrategyMoneynessMode.FUTURE:
                    // A reference future takes priority, and the nearest future is used only when
                    // there is none.
                    if (strategy.ReferenceFuture != null)
                        title = string.Format(IxroLio.UI.Resources.ctlStrategyMixedLegs.TitleFuturesFormat(), strategy.ReferenceFuture.Name);
                    else if (strategy.NearestFuture != null)
                        title = string.Format(IxroLio.UI.Resources.ctlStrategyMixedLegs.TitleFuturesFormat(), strategy.NearestFuture.Name);
                    break;
                case StrategyMoneynessMode.PUT_CALL_PARITY:
                    title = IxroLio.UI.Resources.ctlStrategyMixedLegs.TitleFuturesValue();
                    break;
                default:
                    break;
            }

            // refresh title
            btnExpiry.Text = title;
        }

        #endregion

        /// <summary>
        /// Raises OnRequestOpenStrategySettings only while grid edits are disabled. Nothing is
        /// raised when nobody is subscribed.
        /// </summary>
        private void RaiseChangedEvent(object sender, EventArgs e)
        {
            if (allowGridEdits)
                return;

            EventHandler eh = OnRequestOpenStrategySettings;
            if (eh == null)
                return;

            eh(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sets the volatility to u on the option matched by series, underlying, side, expiration
        /// and date. It does nothing if the lookup returns anything other than an Option.
        /// </summary>
        private void SetOptionVolatility(string ser, DataFeed.OptionSeries side, double expiration, DateTime vdate, string underlying, double u)
        {
            if (strategy == null)
                return;

            object o = strategy.FindOption(ser, underlying, side, expiration, vdate);
            if (!(o is galdaLio.Options.Option))
                return;

            galdaLio.Options.Option oo = (galdaLio.Options.Option)o;
            oo.Volatility = u;
        }

        /// <summary>
        /// Uses the same lookup as SetOptionVolatility and passes the nullable bid, ask and last
        /// unchanged to the option's SetPrices.
        /// </summary>
        private void SetOptionPrices(string ser, DataFeed.OptionSeries side, double expiration, DateTime vdate, string underlying, double? bid, double? ask, double? last)
        {
            if (strategy == null)
                return;
            object o = strategy.FindOption(ser, underlying, side, expiration, vdate);
            if (!(o is galdaLio.Options.Option))
                return;

            ((galdaLio.Options.Option)o).SetPrices(bid, ask, last);
        }

    }

}
