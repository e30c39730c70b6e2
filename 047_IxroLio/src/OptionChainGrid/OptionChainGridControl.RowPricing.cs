/*
 * Refreshes the pricing cells of option-chain grid rows. PublishAndExpandRows expands rows on the
 * GUI thread; from any other thread it only stores them in gridRows, makes a call with HWND and
 * returns. UpdateRowPricing walks the visible columns of one strike row. It skips cells that are
 * being edited or are listed in cellIndexes, and fills each call and put column either from the
 * option tagged on the cell or from GetOptionValue, using the strike and the parent row's expiry.
 * When the underlying price is positive it then passes the row to FillPriceCells.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using galdaLio;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using IxroLio.UI;

namespace OptionChainGrid
{
    internal sealed partial class OptionChainGridControl : AbstractPartControl
    {
        /// <summary>
        /// A null list is ignored, and null entries in the list are skipped. Rows are expanded only
        /// on the thread recorded in m_guiThreadID.
        /// </summary>
        private void PublishAndExpandRows(List<GridRow> rows)
        {
            if (rows == null) { 
                return; 
            }
            if (IxroLio.Chain.Controls.CtlSimpleChain.IsControlActive<Control>(this, 26, 6)) {
                return;
            }
            // Other threads must not touch the grid, so they leave the rows in gridRows instead of
            // setting Expanded here.
            if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID) {
                gridRows.Value = rows;
                IxroLio.Chain.Forms.frmQuickComparison.ႣႨ(HWND, 1026u, System.IntPtr.Zero, System.IntPtr.Zero, 102, 'k');
                return;
            }
            foreach (GridRow row in rows) {
                if (row == null)
                    continue;
                row.Expanded = true;
            }
        }
        
        private void UpdateRowPricing(OptionChain chain, GridRow row, double underlyingPrice, string symbol) {
            if (chain == null || row == null || row.GridPanel == null || row.Tag == null)
                return;
            // Scenario columns 1 to 4 index strategyContexts[0] to [3], so a list with fewer than
            // four entries would throw; in that case the row is left unchanged.
            if (strategyContexts == null || strategyContexts.Count < 4) {
                return;
            }
            // row.Tag must hold a boxed double; any other type makes this unboxing cast throw.
            double strike = (double)row.Tag;
            if (double.IsNaN(strike))
                return;
            // This check rejects zero and negative strikes, which have no price to look up.
            if (strike < double.Epsilon)
                return;
            // Strike rows sit under an expiry row, and a strike row without a tagged parent is
            // skipped. If the parent's tag is not an OptionChainTradingClassExpirySelection,
            // DateTime.MinValue is passed as the expiry.
            GridRow parentRow = row.Parent as GridRow;
            if (parentRow == null || parentRow.Tag == null)
                return;
            // Cells without a tagged option look their option up by the expiry of the parent row.
            DateTime expiry = parentRow.Tag is OptionChainTradingClassExpirySelection parentSelection ? parentSelection.Expiry : DateTime.MinValue;
            foreach (GridColumn column in row.GridPanel.Columns) {
                if (column == null) {
                    continue;
                }
                if (!column.Visible)
                    continue;
                GridCell cell = row.Cells[column];
                if (cell == null)
                    continue;
                // The cell currently open in the grid's editor is skipped so that a value being
                // typed is not overwritten.
                if (cell == WhatIfPlannerForm.GetEditorCell<SuperGridControl>(gridHost.superGrid, 'm', 83)
                    && IxroLio.Chain.Resources.ctlWhatIfPlanner.IsEditorActive<SuperGridControl>(gridHost.superGrid, 'm', 'm'))
                    continue;
                // Cells recorded in cellIndexes keep their current values.
                if (cellIndexes.Keys.Contains(cell))
                    continue;
                galdaLio.Options.Option option = cell.Tag as galdaLio.Options.Option;
                GenericColumnTag columnTag = column.Tag as GenericColumnTag;
                // Only columns tagged with a GenericColumnTag are priced.
                if (columnTag == null) {
                    continue;
                }
                double value = 0d;
                // A cell with a tagged option reads its value from that option. Otherwise Current
                // columns use strategy, and Scenario n uses strategyContexts[n-1]; for example,
                // CallScenario3 without an option calls GetOptionValue with strategyContexts[2]
                // and OptionSeries.CALL.
                switch ((ColumnId)columnTag.columnID) {
                case ColumnId.CallCurrent:
                    if (option != null)
                        value = IxroLio.Chain.Controls.ctlQuickComparison.GetSecurityValue<galdaLio.Security>(option, 219, 133);
                    else
                        value = GetOptionValue(strategy, symbol, DataFeed.OptionSeries.CALL, strike, expiry);
                    break;
                case ColumnId.CallScenario1:
                    if (option != null)
                        value = IxroLio.Chain.Controls.ctlQuickComparison.GetSecurityValue<galdaLio.Security>(option, 864, 830);
                    else
                        value = GetOptionValue(strategyContexts[0], symbol, DataFeed.OptionSeries.CALL, strike, expiry);
                    break;
                case ColumnId.CallScenario2:
                    if (option != null)
                        value = IxroLio.Chain.Controls.ctlQuickComparison.GetSecurityValue<galdaLio.Security>(option, 224, 190);
                    else
                        value = GetOptionValue(strategyContexts[1], symbol, DataFeed.OptionSeries.CALL, strike, expiry);
                    break;
                case ColumnId.CallScenario3:
                    if (option != null)
                        value = IxroLio.Chain.Controls.ctlQuickComparison.GetSecurityValue<galdaLio.Security>(option, 780, 850);
                    else
                        value = GetOptionValue(strategyContexts[2], symbol, DataFeed.OptionSeries.CALL, strike, expiry);
                    break;
                case ColumnId.CallScenario4:
                    if (option != null)
                        value = IxroLio.Chain.Controls.ctlQuickComparison.GetSecurityValue<galdaLio.Security>(option, 514, 604);
                    else
                        value = GetOptionValue(strategyContexts[3], symbol, DataFeed.OptionSeries.CALL, strike, expiry);
                    break;
                case ColumnId.PutCurrent:
                    if (option != null)
                        value = IxroLio.Chain.Controls.ctlQuickComparison.GetSecurityValue<galdaLio.Security>(option, 388, 474);
                    else
                        value = GetOptionValue(strategy, symbol, DataFeed.OptionSeries.PUT, strike, expiry);
                    break;
                case ColumnId.PutScenario1:
                    if (option != null)
                        value = IxroLio.Chain.Controls.ctlQuickComparison.GetSecurityValue<galdaLio.Security>(option, 739, 701);
                    else
                        value = GetOptionValue(strategyContexts[0], symbol, DataFeed.OptionSeries.PUT, strike, expiry);
                    break;
                case ColumnId.PutScenario2:
                    // For the put scenario 2 to 4 columns, a tagged option supplies
                    // option.Quantity as the value.
                    if (option != null)
                        value = option.Quantity;
                    else
                        value = GetOptionValue(strategyContexts[1], symbol, DataFeed.OptionSeries.PUT, strike, expiry);
                    break;
                case ColumnId.PutScenario3:
                    if (option != null)
                        value = option.Quantity;
                    else
                        value = GetOptionValue(strategyContexts[2], symbol, DataFeed.OptionSeries.PUT, strike, expiry);
                    break;
                case ColumnId.PutScenario4:
                    if (option != null)
                        value = option.Quantity;
                    else
                        value = GetOptionValue(strategyContexts[3], symbol, DataFeed.OptionSeries.PUT, strike, expiry);
                    break;
                // Any other column ID skips the assignment below, so that cell keeps its current
                // value.
                default:
                    continue;
                }
                cell.Value = value;
            }
            // The negated comparison also stops on NaN, because NaN > Epsilon is false; zero,
            // negative and NaN prices all return before FillPriceCells.
            if (!(underlyingPrice > double.Epsilon))
                return;
            // FillPriceCells runs only when the parent tag really is a selection, so it never
            // receives the MinValue fallback expiry.
            OptionChainTradingClassExpirySelection selection = parentRow.Tag as OptionChainTradingClassExpirySelection;
            if (selection != null)
                FillPriceCells(row, strike, selection.Expiry, underlyingPrice, symbol);
        }
    }
}
