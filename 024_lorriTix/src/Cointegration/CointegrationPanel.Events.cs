/*
 * Keeps a two-level SuperGrid in step with a cointegration monitor. UpdatePairRows adds a
 * top-level row for each pair with trades on both sides, refreshes the rows it already has, and
 * drops rows whose pair has left the results. It then queues MonitorTick to attach and fill a
 * detail panel under each row. Each row carries its pair in Tag, which FindRow, BindMonitor, the
 * expand handler, the totals and the context menu all read back. A right-click stores the clicked
 * pair in _currentPair, and the reset menu item consumes it.
 */
using calneVo;
using lorriTix;
using lorriTix.Resources.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cointegration
{

    sealed partial class CointegrationPanel : UserControl
    {



        #region  objects in control

        /// <summary>
        /// Pair of the row last right-clicked; set in overspreadGrid_CellMouseUp and cleared by
        /// resetMenuItem_Click when it reads it.
        /// </summary>
        CointegrationPair _currentPair = null;

        /// <summary>
        /// Top-level rows are pairs; their child rows hold CointegrationGridPanel detail panels,
        /// whose own children hold SpreadGridPanel panels.
        /// </summary>
        beeSuperGrid overspreadGrid;


        #endregion


        #region events

        /// <summary>
        /// Synchronises the grid rows with the pairs of the monitor's results.
        /// </summary>
        /// <param name="monitor"></param>
        /// <param name="forceRebuild"></param>
        public void UpdatePairRows(ctlCointegrationMonitor monitor, bool forceRebuild = false)
        {

            // When called off the UI thread, the call is re-run synchronously through Invoke with
            // the same arguments, and this invocation ends.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.UpdatePairRows(monitor, forceRebuild)));
                return;
            }

            monitorControls.MonitorControl = monitor;

            // Opened before the try so that the finally's EndDataUpdate closes it, including on
            // the early returns below.
            PairOrder.BeginGridUpdate(overspreadGrid.PrimaryGrid, 446, 'Ǎ');

            try
            {
                // A forced rebuild empties the grid before the monitor is checked, so forceRebuild
                // with a null monitor or null results leaves the grid empty.
                if (forceRebuild)
                    beeSuperGrid.ClearRowsForContainer(overspreadGrid.PrimaryGrid);

                List<GridRow> toDeleteRows = new List<GridRow>();

                // Returning here or at the results check skips the MonitorTick scheduling after
                // the finally, though EndDataUpdate still runs.
                if (monitor == null)
                    return;

                // Results that are not an IList of CointegrationPair are treated like no results.
                IList<CointegrationPair> results = monitor.Results as IList<CointegrationPair>;

                if (results == null)
                    return;

                // A pair gets a row only when both trade lists exist and each has at least one
                // trade. A pair that fails a check is skipped, not removed, so an existing row for
                // it stays and is not refreshed here.
                foreach (CointegrationPair pair in results)
                {
                    if (pair == null)
                        continue;

                    if (pair.AssetsActions == null)
                        continue;

                    if (pair.AssetsActions.TradesA == null)
                        continue;

                    if (pair.AssetsActions.TradesB == null)
                        continue;

                    if (pair.AssetsActions.TradesA.TradeCount < 1)
                        continue;

                    if (pair.AssetsActions.TradesB.TradeCount < 1)
                        continue;

                    // FindRow scans every row, so this loop costs rows times pairs.
                    GridRow row = FindRow(pair);

                    if (row != null)
                    {
                        //update statistics
                        UpdateRowStats(row, pair, true);
                    }
                    else
                    {
                        // New rows get their pair in Tag before UpdateRowStats, and pass recalc
                        // false so that names and currency symbols are written once.
                        row = new GridRow();
                        row.Tag = pair;
                        FrmRealMarketSettingsHeaders.AttachRow(row, overspreadGrid.PrimaryGrid, '\u0011', 118);

                        UpdateRowStats(row, pair, false);

                        overspreadGrid.PrimaryGrid.Rows.Add(row);
                    }
                }

                // Rows are only collected here, because removing them from Rows during this
                // enumeration would change the collection being iterated.
                foreach (GridRow row in overspreadGrid.PrimaryGrid.Rows)
                {
                    //if row is not existed in pairs, remove it
                    if (row is GridRow)
                    {
                        CointegrationPair rowPair = row.Tag as CointegrationPair;

                        if (rowPair != null)
                        {
                            // Contains uses the pair's equality, so a row survives while its pair
                            // is still in results; rows whose Tag is not a pair are never removed.
                            if (!results.Contains(rowPair))
                            {
                                toDeleteRows.Add(row);
                            }
                        }
                    }
                }

                foreach (var row in toDeleteRows)
                {
                    // Each row's children are cleared before the row is removed from the grid and
                    // disposed.
                    beeSuperGrid.ClearRowsForContainer(row);

                    overspreadGrid.PrimaryGrid.Rows.Remove(row);

                    row.Dispose();
                }

                UpdateLabels();

            }
            finally
            {
                overspreadGrid.PrimaryGrid.EndDataUpdate();
            }


            // Queued through DelayedActions with 100 as its first argument; when it fires it
            // invokes MonitorTick on the UI thread, so the detail panels are filled after the rows
            // are in place.
            DelayedActions.AddAction(100, () => this.Invoke(new MethodInvoker(() => MonitorTick())));


        }

        /// <summary>
        /// Refreshes the statistics of rows already in the grid from the pairs in their tags, and
        /// the detail panels of expanded rows, without adding or removing rows; a null monitor
        /// skips the refresh. Unlike UpdatePairRows, it does not require trades on both sides.
        /// </summary>
        public void BindMonitor(ctlCointegrationMonitor monitor)
        {

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => BindMonitor(monitor)));
                return;
            }

            PairOrder.BeginGridUpdate(overspreadGrid.PrimaryGrid, 866, '̑');


            try
            {
                if (monitor == null)
                    return;

                foreach (GridRow row in overspreadGrid.PrimaryGrid.Rows)
                {
                    if (row is GridRow)
                    {
                        CointegrationPair rowPair = row.Tag as CointegrationPair;

                        if (rowPair == null)
                            continue;

                        if (rowPair.AssetsActions == null)
                            continue;

                        if (rowPair.AssetsActions.TradesA == null)
                            continue;

                        if (rowPair.AssetsActions.TradesB == null)
                            continue;

                        //update statistics
                        UpdateRowStats(row, rowPair, true);

                        // Collapsed rows are not refreshed here; Overspread_AfterExpand refreshes
                        // their panels when they are expanded.
                        if (!row.Expanded)
                            continue;

                        foreach (GridElement element in row.Rows)
                        {
                            CointegrationGridPanel panel = element as CointegrationGridPanel;

                            if (panel != null)
                                panel.RefreshRows(rowPair);
                        }
                    }

                }
                UpdateLabels();

            }
            finally
            {
                overspreadGrid.PrimaryGrid.EndDataUpdate();
            }

        }

        /// <summary>
        /// Writes a pair row's cells. With recalc false, as for new rows, it also sets both asset
        /// names and, when both symbols share a currency, that currency on the Pnl and Margin
        /// cells. Callers must ensure that AssetsActions and both trade lists are non-null, since
        /// they are read without checks.
        /// </summary>
        void UpdateRowStats(GridRow parent, CointegrationPair pair, bool recalc)
        {
            if (parent == null || pair == null)
                return;


            if (!recalc)
            {
                SetValueForCell(parent, GridColumn2.NameA, pair.AssetAName);
                SetValueForCell(parent, GridColumn2.NameB, pair.AssetBName);

                // The Pnl and Margin cells show sums of both assets, so a currency is set only
                // when both assets share one.
                if (string.Equals(pair.AssetASymbol.Currency, pair.AssetBSymbol.Currency))
                {
                    CurrencyGridCell cog;

                    cog = MarketOrderGridView.GetGridCell(overspreadGrid, parent, (object)GridColumn2.Pnl, 'Ô', 220) as CurrencyGridCell;
                    if (cog is CurrencyGridCell)
                    {
                        SettingsForm.SetCurrencySymbol(cog, pair.AssetASymbol.Currency, 353, 296);
                    }

                    cog = MarketOrderGridView.GetGridCell(overspreadGrid, parent, (object)GridColumn2.Margin, '\u0006', 14) as CurrencyGridCell;
                    if (cog is CurrencyGridCell)
                    {
                        SettingsForm.SetCurrencySymbol(cog, pair.AssetASymbol.Currency, 114, 59);
                    }
                }
            }


            AssetActionPosition pos;

            // Any failure reading the position measure, including a value that is not an
            // AssetActionPosition, shows Flat.
            try
            {
                pos = (AssetActionPosition)pair.GetMeasureValue(TGridColumns.CURRENT_POSITION);
            }
            catch
            {
                pos = AssetActionPosition.Flat;
            }


            double pnl;
            double margin;

            // Row totals add both legs, e.g. Pnl 12.5 on A and -4.0 on B shows 8.5.
            pnl = pair.AssetsActions.TradesA.Pnl + pair.AssetsActions.TradesB.Pnl;
            margin = pair.AssetsActions.TradesA.Margin + pair.AssetsActions.TradesB.Margin;


            SetValueForCell(parent, GridColumn2.Position, pos.ToString());
            SetValueForCell(parent, GridColumn2.Pnl, pnl);
            SetValueForCell(parent, GridColumn2.Margin, margin);
        }

        /// <summary>
        /// Looks up the row's cell for a column and sets Value only if the lookup yields a
        /// GridCell; otherwise the write is dropped silently.
        /// </summary>
        void SetValueForCell(GridRow parent, GridColumn2 column, object value)
        {
            if (parent == null)
                return;

            GridElement cell = MarketOrderGridView.GetGridCell(overspreadGrid, parent, (object)column, '˄', 716);

            if (cell is GridCell)
                ((GridCell)cell).Value = value;
        }

        /// <summary>
        /// Fills the detail panel of every pair row.
        /// </summary>
        void MonitorTick()
        {
            // Same UI-thread marshalling as UpdatePairRows.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => MonitorTick()));
                return;
            }

            foreach (GridRow row in overspreadGrid.PrimaryGrid.Rows)
            {
                if (row is GridRow)
                {
                    CointegrationPair pair = row.Tag as CointegrationPair;

                    if (pair == null)
                        continue;

                    CointegrationGridPanel collector = null;

                    // Only the first child is checked; when it is not a CointegrationGridPanel, a
                    // new one is created for the row and added to its children.
                    if (row.Rows.Count > 0)
                        collector = row.Rows[0] as CointegrationGridPanel;

                    if (collector == null)
                    {
                        collector = new CointegrationGridPanel(row);

                        row.Rows.Add(collector);
                    }

                    // PopulateRows runs on every tick for every pair row, expanded or not.
                    collector.PopulateRows(pair);
                }
            }
        }

        /// <summary>
        /// Linear scan of top-level rows for the one whose Tag is this pair; returns null when none
        /// matches or pair is null.
        /// </summary>
        GridRow FindRow(CointegrationPair pair)
        {
            if (pair == null)
                return null;

            foreach (GridRow row in overspreadGrid.PrimaryGrid.Rows)
            {
                if (row is GridRow)
                {
                    CointegrationPair rowPair = row.Tag as CointegrationPair;

                    if (rowPair != null && rowPair == pair)
                        return row;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes one pair's row directly. Unlike UpdatePairRows, it does not switch to the UI
        /// thread, so callers must already be on it, and it leaves the total labels unchanged.
        /// </summary>
        public void RemovePairRow(CointegrationPair pair)
        {
            if (pair == null)
                return;

            GridRow row = FindRow(pair);

            if (row == null)
                return;

            PairOrder.BeginGridUpdate(overspreadGrid.PrimaryGrid, 373, 'Ć');

            beeSuperGrid.ClearRowsForContainer(row);

            overspreadGrid.PrimaryGrid.Rows.Remove(row);

            overspreadGrid.PrimaryGrid.EndDataUpdate();

            row.Dispose();
        }

        /// <summary>
        /// Handles expansion at two levels. Expanding a pair row refreshes its
        /// CointegrationGridPanel children with that pair. Expanding a row inside a
        /// CointegrationGridPanel refreshes its SpreadGridPanel children with the PairPosition in
        /// that row's Tag.
        /// </summary>
        void Overspread_AfterExpand(object sender, GridAfterExpandEventArgs e)
        {
            if (e.GridPanel == overspreadGrid.PrimaryGrid)
            {
                CointegrationPair pair = e.GridContainer.Tag as CointegrationPair;

                foreach (GridElement element in e.GridContainer.Rows)
                {
                    CointegrationGridPanel panel = element as CointegrationGridPanel;

                    if (panel != null)
                        panel.RefreshRows(pair);
                }
            }
            else if (e.GridPanel is CointegrationGridPanel)
            {
                PairPosition position = e.GridContainer.Tag as PairPosition;

                foreach (GridElement element in e.GridContainer.Rows)
                {
                    SpreadGridPanel panel = element as SpreadGridPanel;

                    if (panel != null)
                        panel.RefreshOrderRows(position);
                }
            }
        }

        /// <summary>
        /// Only a right-click on a cell of a top-level pair row opens the menu; clicks in detail
        /// panels or on rows without a pair are ignored.
        /// </summary>
        void overspreadGrid_CellMouseUp(object sender, GridCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            if (e.GridCell == null)
                return;

            if (e.GridPanel == null)
                return;

            if (e.GridCell.GridRow == null)
                return;

            if (e.GridPanel != overspreadGrid.PrimaryGrid)
                return;

            CointegrationPair pair = e.GridCell.GridRow.Tag as CointegrationPair;

            if (pair == null)
                return;

            _currentPair = pair;
            // The menu opens at the screen cursor position, not at the cell.
            monitorControls.ContextMenu.Show(Cursor.Position);
        }

        private void resetMenuItem_Click(object sender, EventArgs e)
        {
            // The pair is taken and the field cleared first, so a later click without a new
            // right-click does nothing.
            CointegrationPair pair = _currentPair;
            _currentPair = null;

            if (pair == null)
                return;

            // Only a dialog result of 100 continues; any other result cancels the reset.
            if (CointegrationGridPanel.ShowMessageDialog<string, IWin32Window, string, string, string, string>(
                    "",
                    string.Format("{0}", pair),
                    new string[] { "", "" },
                    null,
                    "",
                    "",
                    false,
                    "",
                    34,
                    29) != 100)
                return;

            // Both trade lists are reset and positions recomputed, then the grid is rebuilt with
            // forceRebuild.
            pair.AssetsActions.TradesA.Reset();
            pair.AssetsActions.TradesB.Reset();
            pair.AssetsActions.ReCalculatePositions(true);

            ctlCointegrationMonitor monitor = monitorControls.MonitorControl;

            // A disposed monitor, or one without a handle, is skipped and the grid is left as it
            // was.
            if (monitor != null && !monitor.IsDisposed && monitor.IsHandleCreated)
                UpdatePairRows(monitor, true);
        }

        /// <summary>
        /// Sums Pnl and Margin over every pair row whose trade lists are present, not only rows
        /// with trades, and writes the totals to the two labels. Any exception is logged.
        /// </summary>
        void UpdateLabels()
        {
            try
            {
                double total_PL_Baht = 0;
                double total_Margin = 0;

                foreach (GridRow row in overspreadGrid.PrimaryGrid.Rows)
                {
                    if (row is GridRow)
                    {
                        CointegrationPair pair = row.Tag as CointegrationPair;
                        if (pair != null
                            && pair.AssetsActions != null
                            && pair.AssetsActions.TradesA != null
                            && pair.AssetsActions.TradesB != null)
                        {
                            double pl_Baht = pair.AssetsActions.TradesA.Pnl + pair.AssetsActions.TradesB.Pnl;
                            double margin = pair.AssetsActions.TradesA.Margin + pair.AssetsActions.TradesB.Margin;


                            total_PL_Baht += pl_Baht;
                            total_Margin += margin;
                        }
                    }

                }

                SetLabelText(lblTotBaht, total_PL_Baht);
                SetLabelText(lblTotP, total_Margin);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Shows the value with two decimals and colors it by sign: negative uses
        /// monitorControls.BackColor, zero uses neutralColor, and positive uses
        /// monitorControls.BorderColor. For example, -3.456 shows as -3.46 in the negative color. A
        /// NaN total makes Math.Sign throw, which UpdateLabels catches.
        /// </summary>
        void SetLabelText(System.Windows.Forms.Label lbl, double total_PL)
        {
            if (lbl == null)
                return;

            Color foreColor;


            foreColor = neutralColor;

            int isPositive = Math.Sign(total_PL);

            switch (isPositive)
            {
                case -1:
                    foreColor = monitorControls.BackColor;
                    break;
                case 0:
                    foreColor = neutralColor;
                    break;
                case 1:
                    foreColor = monitorControls.BorderColor;
                    break;
            }

            lbl.Text = total_PL.ToString("F2");
            lbl.ForeColor = foreColor;
        }
        #endregion
    }
}
