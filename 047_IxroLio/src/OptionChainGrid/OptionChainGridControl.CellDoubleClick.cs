/*
 * Handles double-clicks on cells of nested strike rows in the option chain grid. Quantity columns
 * are unlocked and put straight into edit mode. Plus and minus columns instead go through
 * SelectAdjustTarget, which finds the matching option in one of four strategy contexts and the
 * quantity cell to change. The handler then adds plus or minus one to that cell, redraws it and
 * raises ComparisonRequested. A CellRemovalClosure carries the option, target cell and new value
 * through these steps, and its RemoveCellEntry is handed to the event's subscribers.
 */
using System;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using galdaLio;
using galdaLio.Options;
using calneVo;
using DataFeed;
using ChainHelpers = IxroLio.Chain.Controls.ChainHelpers;

namespace OptionChainGrid
{
    internal sealed partial class OptionChainGridControl : IxroLio.UI.AbstractPartControl
    {
        private void OnGridCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            // The closure is built before the guard checks. It collects the state that the switch,
            // the value update and the event callback all share.
            var closure = new CellRemovalClosure();
            closure.Owner = this;

            if (e == null || e.GridCell == null || e.GridCell.GridRow == null)
                return;

            var row = e.GridCell.GridRow;

            if (row.Tag == null || e.GridCell.GridColumn == null)
                return;

            // Four contexts are required because the plus and minus columns index contexts 0
            // through 3.
            if (strategy == null || strategyContexts == null || strategyContexts.Count < 4)
                return;

            // Only child rows are handled; top-level rows of the primary grid are ignored. The
            // child row's Tag must hold a boxed double strike, since unboxing any other type
            // throws InvalidCastException.
            if (row.Parent == gridHost.Grid.PrimaryGrid || row.Parent == null)
                return;

            double strike = (double)row.Tag;

            var parentRow = row.Parent as GridRow;
            if (parentRow == null || parentRow.Tag == null)
                return;

            var columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null)
                return;

            var columnID = (ColumnId)columnTag.columnID;
            // The clicked cell's option only seeds the lookup. If it is null, SelectAdjustTarget
            // skips the search and the handler exits at the later null check.
            closure.Option = e.GridCell.Tag as Option;
            closure.Cell = null;
            double bump = 0d;

            // Columns not listed here leave Cell null and bump at zero, so the handler returns
            // after the switch.
            switch (columnID)
            {
                case ColumnId.Call4Quantity:
                case ColumnId.Call3Quantity:
                case ColumnId.Call2Quantity:
                case ColumnId.Call1Quantity:
                case ColumnId.Put1Quantity:
                case ColumnId.Put2Quantity:
                case ColumnId.Put3Quantity:
                case ColumnId.Put4Quantity:
                    // Quantity columns clear read-only on the panel, row and cell, enable editing
                    // on each, then begin the edit. This branch returns without changing any value
                    // or raising the event.
                    IxroLio.Chain.Controls.ctlWhatIfPlanner.SetContainerReadOnly<GridContainer>(e.GridPanel, false, 19, 120);
                    IxroLio.Chain.Controls.ctlWhatIfPlanner.SetContainerReadOnly<GridContainer>(row, false, 348, 311);
                    IxroLio.Chain.Forms.frmQuickComparison.SetCellReadOnly<GridCell>(e.GridCell, false, 263, 322);
                    IxroLio.Chain.Controls.ctlWhatIfPlanner.ConfigureGridPanel<GridPanel>(e.GridPanel, true, 'µ', '´');
                    IxroLio.Chain.Forms.frmQuickComparison.SetRowAllowEdit<GridRow>(row, true, 'ϵ', 'δ');
                    ChainHelpers.SetCellAllowEdit<GridCell>(e.GridCell, true, 937, 'γ');
                    IxroLio.Chain.Resources.ctlChain.BeginCellEdit<GridCell>(e.GridCell, false, 33, 62);
                    return;

                // Column digit N maps to context index N minus 1, Minus passes -1 and Plus passes
                // +1. For example, Put3Plus uses context 2, the PUT series, the Put3Quantity cell
                // and a bump of +1.
                case ColumnId.Call4Minus:
                    bump = SelectAdjustTarget(closure, row, 3, OptionSeries.CALL, strike, ColumnId.Call4Quantity, -1d);
                    break;
                case ColumnId.Call4Plus:
                    bump = SelectAdjustTarget(closure, row, 3, OptionSeries.CALL, strike, ColumnId.Call4Quantity, 1d);
                    break;
                case ColumnId.Call3Minus:
                    bump = SelectAdjustTarget(closure, row, 2, OptionSeries.CALL, strike, ColumnId.Call3Quantity, -1d);
                    break;
                case ColumnId.Call3Plus:
                    bump = SelectAdjustTarget(closure, row, 2, OptionSeries.CALL, strike, ColumnId.Call3Quantity, 1d);
                    break;
                case ColumnId.Call2Minus:
                    bump = SelectAdjustTarget(closure, row, 1, OptionSeries.CALL, strike, ColumnId.Call2Quantity, -1d);
                    break;
                case ColumnId.Call2Plus:
                    bump = SelectAdjustTarget(closure, row, 1, OptionSeries.CALL, strike, ColumnId.Call2Quantity, 1d);
                    break;
                case ColumnId.Call1Minus:
                    bump = SelectAdjustTarget(closure, row, 0, OptionSeries.CALL, strike, ColumnId.Call1Quantity, -1d);
                    break;
                case ColumnId.Call1Plus:
                    bump = SelectAdjustTarget(closure, row, 0, OptionSeries.CALL, strike, ColumnId.Call1Quantity, 1d);
                    break;
                case ColumnId.Put1Minus:
                    bump = SelectAdjustTarget(closure, row, 0, OptionSeries.PUT, strike, ColumnId.Put1Quantity, -1d);
                    break;
                case ColumnId.Put1Plus:
                    bump = SelectAdjustTarget(closure, row, 0, OptionSeries.PUT, strike, ColumnId.Put1Quantity, 1d);
                    break;
                case ColumnId.Put2Minus:
                    bump = SelectAdjustTarget(closure, row, 1, OptionSeries.PUT, strike, ColumnId.Put2Quantity, -1d);
                    break;
                case ColumnId.Put2Plus:
                    bump = SelectAdjustTarget(closure, row, 1, OptionSeries.PUT, strike, ColumnId.Put2Quantity, 1d);
                    break;
                case ColumnId.Put3Minus:
                    bump = SelectAdjustTarget(closure, row, 2, OptionSeries.PUT, strike, ColumnId.Put3Quantity, -1d);
                    break;
                case ColumnId.Put3Plus:
                    bump = SelectAdjustTarget(closure, row, 2, OptionSeries.PUT, strike, ColumnId.Put3Quantity, 1d);
                    break;
                case ColumnId.Put4Minus:
                    bump = SelectAdjustTarget(closure, row, 3, OptionSeries.PUT, strike, ColumnId.Put4Quantity, -1d);
                    break;
                case ColumnId.Put4Plus:
                    bump = SelectAdjustTarget(closure, row, 3, OptionSeries.PUT, strike, ColumnId.Put4Quantity, 1d);
                    break;
            }

            if (closure.Option == null || closure.Cell == null)
                return;

            // The target cell is recorded in cellIndexes before its value is changed.
            cellIndexes.AddOrUpdate(closure.Cell, 0, DelegateCache.Instance.GetDefaultCellLevel);

            double cellValue = 0d;
            // A NaN value aborts without editing the cell or raising the event. A conversion that
            // throws counts as zero, so such a cell ends up equal to the bump. For example, a cell
            // of 2 with Minus becomes 1, and an unconvertible cell with Plus becomes 1.
            try
            {
                cellValue = closure.Cell.Value.ConvertToDouble();
                if (double.IsNaN(cellValue))
                    return;
            }
            catch
            {
                cellValue = 0d;
            }

            closure.Value = cellValue + bump;
            closure.Cell.Value = closure.Value;
            closure.Cell.InvalidateRender();

            // The event is copied to a local so the null check and the call see the same delegate.
            // Subscribers receive the resolved option and an Action bound to the closure's
            // RemoveCellEntry.
            var handler = ComparisonRequested;
            if (handler == null)
                return;
            handler(closure.Option, new Action(closure.RemoveCellEntry));
        }

        /// <summary>
        /// Swaps closure.Option for the option in the chosen strategy context that has the same
        /// trading class and expiry, the given series and the row's strike. A null result makes the
        /// handler exit after the switch. The method also points closure.Cell at this row's
        /// quantity cell and returns the bump unchanged, so each switch case assigns it in one
        /// statement.
        /// </summary>
        private double SelectAdjustTarget(CellRemovalClosure closure, GridRow row, int contextIndex, OptionSeries series, double strike, ColumnId quantityColumn, double bump)
        {
            if (closure.Option != null)
                closure.Option = FindOptionForSeries(strategyContexts[contextIndex], closure.Option.TradingClass, series, strike, closure.Option.ExpiryDate);

            closure.Cell = gridHost.Grid.GetCell(row, quantityColumn);
            return bump;
        }
    }
}
