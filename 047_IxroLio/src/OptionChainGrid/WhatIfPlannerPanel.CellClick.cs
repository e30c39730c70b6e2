/*
 * Turns a click on one of the grid's scenario decrease or increase buttons into a one-step change
 * of that scenario's value cell in the clicked row. The row tag names an underlying, which is
 * looked up in the strategy context for that scenario: scenarios one through four use indexes 0
 * through 3. The value cell is registered in EditedCells, and its number is read, shifted by the
 * step, written back and redrawn. The underlying and the state's Apply method are then handed to
 * comparisonHost. Most missing inputs end the handler early without any message.
 */
using System;
using galdaLio.Underlyings;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Controls;
using IxroLio.UI;

namespace OptionChainGrid
{
    internal sealed partial class WhatIfPlannerPanel : AbstractPartControl
    {
        /// <summary>
        /// Called when a cell of the supergrid is clicked.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">GridCellClickEventArgs.</param>
        private void HandleGridCellClick(object sender, GridCellClickEventArgs e)
        {
            RowState state = new RowState();
            state.owner = this;

            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridRow.Tag == null)
                return;

            if (e.GridCell.GridColumn == null)
                return;

            // Four contexts are required because the switch below indexes StrategyContexts 0 to 3
            // directly, so fewer would throw there.
            if (strategy == null || settings.StrategyContexts == null || settings.StrategyContexts.Count < 4)
                return;

            // Only rows whose Tag is a non-blank string are handled, and that string is used as
            // the underlying's name.
            string underlyingName = e.GridCell.GridRow.Tag as string;
            if (string.IsNullOrWhiteSpace(underlyingName))
                return;

            GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
                return;

            // Each scenario has a decrease and an increase button around its value cell.
            ColumnKind column_id = (ColumnKind)tag.columnID;
            state.underlying = null;
            state.change = 0d;
            state.cell = null;
            switch (column_id)
            {
                // Scenario N uses context N-1, a step of -1 or +1, and the ScenarioNValue cell of
                // the same row; for example, Scenario3Increase searches StrategyContexts[2] with a
                // step of +1 and targets Scenario3Value.
                case ColumnKind.Scenario1Decrease:
                    state.underlying = settings.StrategyContexts[0].FindSecurity(underlyingName) as Underlying;
                    state.change = -1d;
                    state.cell = settings.Grid.GetCell(e.GridCell.GridRow, ColumnKind.Scenario1Value);
                    break;
                case ColumnKind.Scenario1Increase:
                    state.underlying = settings.StrategyContexts[0].FindSecurity(underlyingName) as Underlying;
                    state.change = 1d;
                    state.cell = settings.Grid.GetCell(e.GridCell.GridRow, ColumnKind.Scenario1Value);
                    break;
                case ColumnKind.Scenario2Decrease:
                    state.underlying = settings.StrategyContexts[1].FindSecurity(underlyingName) as Underlying;
                    state.change = -1d;
                    state.cell = settings.Grid.GetCell(e.GridCell.GridRow, ColumnKind.Scenario2Value);
                    break;
                case ColumnKind.Scenario2Increase:
                    state.underlying = settings.StrategyContexts[1].FindSecurity(underlyingName) as Underlying;
                    state.change = 1d;
                    state.cell = settings.Grid.GetCell(e.GridCell.GridRow, ColumnKind.Scenario2Value);
                    break;
                case ColumnKind.Scenario3Decrease:
                    state.underlying = settings.StrategyContexts[2].FindSecurity(underlyingName) as Underlying;
                    state.change = -1d;
                    state.cell = settings.Grid.GetCell(e.GridCell.GridRow, ColumnKind.Scenario3Value);
                    break;
                case ColumnKind.Scenario3Increase:
                    state.underlying = settings.StrategyContexts[2].FindSecurity(underlyingName) as Underlying;
                    state.change = 1d;
                    state.cell = settings.Grid.GetCell(e.GridCell.GridRow, ColumnKind.Scenario3Value);
                    break;
                case ColumnKind.Scenario4Decrease:
                    state.underlying = settings.StrategyContexts[3].FindSecurity(underlyingName) as Underlying;
                    state.change = -1d;
                    state.cell = settings.Grid.GetCell(e.GridCell.GridRow, ColumnKind.Scenario4Value);
                    break;
                case ColumnKind.Scenario4Increase:
                    state.underlying = settings.StrategyContexts[3].FindSecurity(underlyingName) as Underlying;
                    state.change = 1d;
                    state.cell = settings.Grid.GetCell(e.GridCell.GridRow, ColumnKind.Scenario4Value);
                    break;
                // Clicks on value cells or any other column do nothing.
                default:
                    return;
            }

            // This is null when FindSecurity finds nothing or returns something that is not an
            // Underlying.
            if (state.underlying == null)
                return;

            if (state.cell == null)
                return;

            // This runs before the cell is changed below, so the entry is added or updated while
            // the cell still holds its old value.
            settings.EditedCells.AddOrUpdate(state.cell, 0, DelegateCache.Instance.ReadCellValue);

            double value = 0d;
            try
            {
                // A NaN value stops the handler and leaves the cell as it was. A conversion
                // exception is treated as 0, so an increase click then writes 1.
                value = calneVo.Extensions.ConvertToDouble(state.cell.Value);
                if (double.IsNaN(value))
                    return;
            }
            catch
            {
                value = 0d;
            }

            // For example, 12.5 with a decrease click becomes 11.5, which is kept on state and
            // written to the cell.
            state.newValue = value + state.change;
            state.cell.Value = state.newValue;
            state.cell.InvalidateRender();

            // The callback is copied to a local before the null check. When no host is set, the
            // cell has already been changed, but no callback is made.
            Action apply = state.Apply;
            ctlQuickComparison.ComparisonCallback handler = comparisonHost;
            if (handler == null)
                return;
            handler(state.underlying, apply);
        }
    }
}
